/*
 * Swaps this object's GUITexture between the normal and hover images as the mouse enters and
 * leaves. On a click, buttonName selects which toggle to call on a Button_global_toggles component
 * fetched from the same GameObject in Start.
 */
using UnityEngine;
using System;

[Serializable]
public class Dialog_button_visual : MonoBehaviour
{
    [SerializeField]    
    public Texture2D buttonNormal;

    [SerializeField]    
    public Texture2D buttonHover;

    [SerializeField]    
    public int buttonName;

    [HideInInspector]    
    public Button_global_toggles buttonGlobals;

    public virtual void Start()
    {
        buttonGlobals = (Button_global_toggles)GetComponent(typeof(Button_global_toggles));
        // Values above 4 are clamped to 4 and act as button 4. Zero or negative values match no
        // branch below, so a click does nothing.
        if (buttonName >= 4) buttonName = 4;
    }
    
    public virtual void OnMouseEnter()
    {
        guiTexture.texture = buttonHover;
    }
    
    public virtual void OnMouseExit()
    {
        guiTexture.texture = buttonNormal;
    }
    
    public virtual void OnMouseDown()
    {
        if (buttonName == 1) buttonGlobals.Button1Toggle();
        if (buttonName == 2) buttonGlobals.Button2Toggle();
        if (buttonName == 3) buttonGlobals.Button3Toggle();
        if (buttonName == 4) buttonGlobals.Button4Toggle();
    }
}
