/*
 * Keeps four shared static flags that act as a radio group. Each ButtonNToggle sets its own flag
 * and clears the other three, so after any call exactly one flag is true and the last button
 * pressed wins.
 */
using UnityEngine;

using System;

[Serializable]
public class Button_global_toggles : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and any other script reads the same four values without holding a
    /// reference.
    /// </summary>
    [NonSerialized]    
    public static bool button1;

    [NonSerialized]    
    public static bool button2;

    [NonSerialized]    
    public static bool button3;

    [NonSerialized]    
    public static bool button4;

    public virtual void Button1Toggle()
    {
        button1 = true;
        button2 = false;
        button3 = false;
        button4 = false;
    }
    
    public virtual void Button2Toggle()
    {
        button2 = true;
        button1 = false;
        button3 = false;
        button4 = false;
    }
    
    public virtual void Button3Toggle()
    {
        button3 = true;
        button2 = false;
        button1 = false;
        button4 = false;
    }
    
    public virtual void Button4Toggle()
    {
        button4 = true;
        button2 = false;
        button3 = false;
        button1 = false;
    }
}
