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
    public Color normalColor; //!!! this script uses Color type !!!

    [SerializeField]    
    public Color underwaterColor; //!!! this script uses Color type !!!

    private Player_Controller chMotor; //!!! this script uses Player_Controller type !!!

    private bool surface;

    private CharacterController controller; //!!! this script uses CharacterController type !!!

    [SerializeField]    
    public Camera skyCam; //!!! this script uses Camera type !!!

    [SerializeField]    
    public Camera mainCam; //!!! this script uses Camera type !!!

    private Vector3 moveDirection; //!!! this script uses Vector3 type !!!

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
        // Acts only when the side of waterLevel changes, so the speed settings are written once
        // per crossing rather than every frame.
        if ((bool)((double)transform.position.y < (double)waterLevel != (bool)isUnderwater))
        {
            isUnderwater = (bool)((double)transform.position.y < (double)waterLevel);
            if ((bool)isUnderwater) SetUnderwater();
            if (!(bool)isUnderwater) SetNormal();
        }
        // Fog uses its own height, waterFog, so fog and movement can change at different depths.
        if ((bool)((double)transform.position.y < (double)waterFog != (bool)fogRender))
        {
            fogRender = (bool)((double)transform.position.y < (double)waterFog);
            if ((bool)fogRender) SetUnderwaterFog();
            if (!(bool)fogRender) SetNormalFog();
        }
    }
    
    public virtual void SetNormal()
    {
        chMotor.gravity = 400;
        chMotor.speed = 100;
        chMotor.speedStore = 100;
        chMotor.runspeed = 200;
        // Restores the view distance on surfacing, since it is also cut by the underwater fog.
        mainCam.farClipPlane = (float)20000;
    }
    
    public virtual void SetUnderwater()
    {
        // Gravity and speeds are overwritten with fixed values, so any values set on
        // Player_Controller elsewhere are lost after a crossing.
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
        RenderSettings.fogStartDistance = (float)0;
        RenderSettings.fogEndDistance = (float)90000;
        mainCam.farClipPlane = (float)20000;
    }
    
    public virtual void SetUnderwaterFog()
    {
        skyCam.backgroundColor = underwaterColor;
        RenderSettings.fog = true;
        RenderSettings.fogColor = underwaterColor;
        RenderSettings.fogMode = FogMode.Linear;
        // Linear fog is clear up to 149.26 units and solid at 2500, well inside the 10000 far
        // plane.
        RenderSettings.fogStartDistance = (float)149.26;
        RenderSettings.fogEndDistance = (float)2500;
        mainCam.farClipPlane = (float)10000;
    }
}
