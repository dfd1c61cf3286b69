using UnityEngine;

//
//这个cs文件是GenCs工具根据UI资源自动生成的。
//2016/3/10 15:41:04
//
public class WeaponRect : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
