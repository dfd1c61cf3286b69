/*
 * Paints every Image, Text and RawImage on this object and its children with MColor when enabled
 * and again every frame, so changes to MColor from the inspector or a script show at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeColor : MonoBehaviour
{
	public Color MColor;
    Color currentColor;
    void Start()
    { 

    }
	
	// Update is called once per frame
	void Update()
	{
        ChangeColors(MColor);
    }

    void ChangeColors(Color cl)
    {

        if (currentColor != cl)
        {
            currentColor = cl;
        }
        change<Image>(cl);
        change<Text>(cl);
        change<RawImage>(cl);
    }
    void change<T>(Color cl) where T : Graphic
    {
        // GetComponentsInChildren without arguments skips inactive objects, so they keep their
        // colour until a call made while they are active.
        T[] all = this.GetComponentsInChildren<T>();
        for (int i = 0; i < all.Length; i++)
        {
            all[i].color = cl;
        }
    }
    public void OnEnable()
    {
        ChangeColors(MColor);
    }
}
