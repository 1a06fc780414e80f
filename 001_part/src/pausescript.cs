using UnityEngine;
using System;

[Serializable]
public class pausescript : MonoBehaviour
{
    /// <summary>
    /// Unity serializes these public fields for the Inspector, where they can be assigned.
    /// </summary>
    public GameObject btn_exit;
    public GameObject btn_resume;
    public GameObject btn_retry;
    public GameObject pauseobject;
    private string levelname;
    private int cameranumber;

    /// <summary>
    /// Unity calls Awake and Start by name, so renaming them stops them from running.
    /// </summary>
    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void btnexit()
    {
    }

    public virtual void btnresume()
    {
    }

    public virtual void btnretry()
    {
    }

    public virtual void Main()
    {
    }
}
