/*
 * Passes boolean values to EasyTouch's auto-select and picked-object auto-update settings. It also
 * turns layers 8, 9 and 10 on or off in EasyTouch's 3D pickable layer mask. Each layer method
 * reads the current mask, changes one bit and writes the mask back, so other layers are kept.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {

	public void SetAutoSelect( bool value){
		HedgehogTeam.EasyTouch.EasyTouch.SetEnableAutoSelect( value);
	}

	public void SetAutoUpdate( bool value){
		HedgehogTeam.EasyTouch.EasyTouch.SetAutoUpdatePickedObject( value );
	}
	
	public void Layer1( bool value){
		LayerMask pickableLayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();
		
		if (value){
			// 1 << 8 is 256, the bit for layer 8.
			pickableLayer	|= 1 << 8;
		}
		else{
			// These two steps compute ~(~mask | bit), which equals mask & ~bit, so only this
			// layer's bit is cleared. For example, mask 257 (layers 0 and 8) becomes 1.
			pickableLayer	=  ~pickableLayer;
			pickableLayer 	= ~ (pickableLayer | (1 << 8));
		}
		
		HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer( pickableLayer);
	}
	
	public void Layer2( bool value){
		LayerMask pickableLayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();
		
		if (value){
			// 1 << 9 is 512, the bit for layer 9.
			pickableLayer	|= 1 << 9;
		}
		else{
			pickableLayer	=  ~pickableLayer;
			pickableLayer 	= ~ (pickableLayer | (1 << 9));
		}
		
		HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer( pickableLayer);
	}
	
	
	public void Layer3( bool value){
		LayerMask pickableLayer = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();
		
		if (value){
			// 1 << 10 is 1024, the bit for layer 10.
			pickableLayer	|= 1 << 10;
		}
		else{
			pickableLayer	=  ~pickableLayer;
			pickableLayer 	= ~ (pickableLayer | (1 << 10));
		}
		
		HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer( pickableLayer);
	}
}
