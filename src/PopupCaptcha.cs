/*
 * Shows a captcha image in a popup. On first Awake or Show, it looks up the child RawImage named
 * "ImCaptcha" once. Show then activates the object and puts the given texture into that image, and
 * Hide deactivates the object.
 */
#region

using System;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Logic;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Common;

#endregion

public class PopupCaptcha : MonoBehaviour
{
    #region vars

  
    private RawImage _imCaptcha;

    private ECaptchaType _captchaType;

    private Action<Texture> _doneAction;

    #endregion

    /// <summary>
    /// This flag keeps the child lookup to one run, whether Awake or Show is called first.
    /// </summary>
    private bool _isInitialize = false;

    #region init

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (!_isInitialize)
        {
            InitVars();
            InitEvents();
            _isInitialize = true;
        }
    }

    private void InitVars()
    {
        _imCaptcha = Utils.FindChildByName<RawImage>(transform,"ImCaptcha");
     
    }

    private void InitEvents()
    {
  
    }

    #endregion
    

    #region show || hide

    public void Show(Texture data, ECaptchaType captchaType, Action<Texture> doneAction)
    {
        // Init runs here because Show may be called before Awake has run on an inactive object.
        Init();
       
            gameObject.SetActive(true);
            _imCaptcha.texture = data;
            _captchaType = captchaType;
            _doneAction = doneAction;

      
    }
    /// <summary>
    /// The captcha type and callback stored by an earlier three-argument call stay unchanged.
    /// </summary>
    public void Show(Texture data)
    {
        Init();
     
        gameObject.SetActive(true);
        _imCaptcha.texture = data;
      

      
    }

    public void Hide()
    {
       
        gameObject.SetActive(false);
    }

    #endregion


}
