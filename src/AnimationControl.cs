using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds two unused dialogue lists, and Start is empty.
/// </summary>
public class AnimationControl : MonoBehaviour
{
    ArrayList Adialogue = new ArrayList();
    ArrayList Bdialogue = new ArrayList();

    // Start is called before the first frame update
    void Start()
    {

    }
}
