using UnityEngine;

#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.

/// <summary>
/// Holds renderer and transform references that are hidden from the Inspector.
/// </summary>
public class T4MBillBObjSC : MonoBehaviour
{
    [HideInInspector]
	public Renderer Render;
    [HideInInspector]
    public Transform Transf;
}
