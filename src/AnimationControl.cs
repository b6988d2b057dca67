/*
 * Plays Animator states by short keys built from clip names and reports the last played key when
 * OnFinish is called. Awake maps the text after the last underscore of each clip name to the full
 * clip name, which Play and Stop pass to Animator.Play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnimationControl : MonoBehaviour {

    #region Private Fields
    private string defaultKey;
    private Dictionary<string, string> animationClips;
    private Animator anim;
    #endregion Private Fields

    #region Public Fields
    public Action<string> FinishAction;
    #endregion Public Fields

    #region MonoEvents

    private void Awake()
    {
        OnInitializeComponents();
    }

    #endregion MonoEvents

    #region Private Methods

    private void OnInitializeComponents()
    {
        defaultKey = "Idle";
        animationClips = new Dictionary<string, string>();
        anim = GetComponent<Animator>();
        InitializeData();
    }

    private void InitializeData()
    {
        // Example: clips Hero_Idle and Hero_Run give the keys Idle and Run; a name with no
        // underscore is its own key, and when two clips share a key the first one wins.
        AnimationClip[] tempAnimtionClip = anim.runtimeAnimatorController.animationClips;
        int animationCount = tempAnimtionClip.Length;
        for (int i = 0; i < animationCount; i++)
        {
            string tempAnimationName = tempAnimtionClip[i].name;
            string[] strSplits = tempAnimationName.Split('_');
            if (strSplits.Length >= 1)
            {
                if (!animationClips.ContainsKey(strSplits[strSplits.Length - 1]))
                {
                    animationClips.Add(strSplits[strSplits.Length - 1], tempAnimationName);
                }
            }
        }
    }
    #endregion Private Methods

    #region Public Methods

    public void Stop()
    {
        anim.StopPlayback();
        // Throws KeyNotFoundException if no clip yields the key Idle; defaultKey is left
        // unchanged.
        anim.Play(animationClips["Idle"]);
    }

    public void Play(string name = "Idle")
    {
        // Unknown names are ignored, leaving the current state and defaultKey as they were.
        if (animationClips.ContainsKey(name))
        {
            defaultKey = name;
            anim.Play(animationClips[name]);
        }
    }

    public void Play(int index)
    {
        if (animationClips.Count <= index)
        {
            Debug.LogError("Stack index =============>" + gameObject.name);
            return;
        }
        // index counts keys in the dictionary's enumeration order; a negative index passes the
        // guard and throws from the list indexer.
        defaultKey = animationClips.Keys.ToList()[index];
        anim.Play(animationClips[animationClips.Keys.ToList()[index]]);
    }

    public void OnFinish()
    {
        // Reports defaultKey, which is the last key passed to a Play overload, or Idle if none
        // was.
        if (FinishAction != null)
        {
            FinishAction(defaultKey);
        }
    }

    #endregion Public Methods
}
