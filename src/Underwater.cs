/*
 * Compares this object's height against two separate thresholds each frame and acts only when a
 * threshold is crossed. Below waterLevel, it switches the Player_Controller on the same GameObject
 * to slower underwater movement values with higher gravity. Below waterFog, it switches the sky
 * camera colour, global fog and main camera far clip to underwater values. The two checks are
 * independent, so either state can change without the other. Start must have fetched chMotor
 * before the first crossing calls a setter.
 */
using System;
using UnityEngine;

[Serializable]
public class Underwater : MonoBehaviour
{
    [SerializeField]    
    public float waterLevel;

    [SerializeField]    
    public float waterFog;

    [HideInInspector]    
    public bool isUnderwater;

    [HideInInspector]    
    public bool fogRender;

    [SerializeField]    
    public Color normalColor;

    [SerializeField]    
    public Color underwaterColor;

    private Player_Controller chMotor;

    private bool surface;

    private CharacterController controller;

    [SerializeField]    
    public Camera skyCam;

    [SerializeField]    
    public Camera mainCam;

    private Vector3 moveDirection;

    public Underwater()
    {
        moveDirection = Vector3.zero;
    }

    public virtual void Start()
    {
        chMotor = (Player_Controller)GetComponent(typeof(Player_Controller));
        controller = (CharacterController)GetComponent(typeof(CharacterController));
    }
    
    public virtual void Update()
    {
        // The setters run only when the test result differs from the stored flag. Starting above
        // water leaves the flag false and calls nothing, so the controller keeps its own initial
        // values.
        if ((transform.position.y < waterLevel) != isUnderwater)
        {
            isUnderwater = transform.position.y < waterLevel;
            if (isUnderwater) SetUnderwater();
            if (!isUnderwater) SetNormal();
        }
        // The same rule applies to fog: starting above waterFog never calls SetNormalFog, so the
        // scene's own RenderSettings stay in effect until the first crossing.
        if ((transform.position.y < waterFog) != fogRender)
        {
            fogRender = transform.position.y < waterFog;
            if (fogRender) SetUnderwaterFog();
            if (!fogRender) SetNormalFog();
        }
    }
    
    public virtual void SetNormal()
    {
        chMotor.gravity = 400;
        chMotor.speed = 100;
        chMotor.speedStore = 100;
        chMotor.runspeed = 200;
        mainCam.farClipPlane = 20000;
    }
    
    public virtual void SetUnderwater()
    {
        chMotor.gravity = 2000;
        chMotor.speed = 65;
        chMotor.speedStore = 65;
        chMotor.runspeed = 115;
    }
    
    public virtual void SetNormalFog()
    {
        skyCam.backgroundColor = normalColor;
        RenderSettings.fog = true;
        RenderSettings.fogColor = normalColor;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = 0;
        RenderSettings.fogEndDistance = 90000;
        mainCam.farClipPlane = 20000;
    }
    
    public virtual void SetUnderwaterFog()
    {
        skyCam.backgroundColor = underwaterColor;
        RenderSettings.fog = true;
        RenderSettings.fogColor = underwaterColor;
        RenderSettings.fogMode = FogMode.Linear;
        // Linear fog from 149.26 to 2500 units is much nearer than the 0 to 90000 range used above
        // water.
        RenderSettings.fogStartDistance = 149.26f;
        RenderSettings.fogEndDistance = 2500;
        mainCam.farClipPlane = 10000;
    }
}
