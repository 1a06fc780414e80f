/*
 * Freezes game time while the pause menu is up; each button handler restores normal time, then
 * leaves to the menu scene, hides the pause object, or reloads the scene recorded in Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class pausescript : MonoBehaviour
{
    public GameObject btn_exit;
    public GameObject btn_resume;
    public GameObject btn_retry;
    public GameObject pauseobject;
    private string levelname;
    private int cameranumber;

    public virtual void Awake()
    {
        levelname = Application.loadedLevelName;
    }

    /// <summary>
    /// The pause menu has come up: the game stops until a button is pressed.
    /// </summary>
    public virtual void Start()
    {
        Time.timeScale = 0f;
    }

    public virtual void btnexit()
    {
        // Time scale persists across scene loads, so resetting it first keeps the next scene from
        // staying frozen.
        Time.timeScale = 1f;
        Application.LoadLevel("menu");
    }

    public virtual void btnresume()
    {
        Time.timeScale = 1f;
        pauseobject.active = false;
    }

    public virtual void btnretry()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(levelname);
    }

    public virtual void Main()
    {
    }
}
