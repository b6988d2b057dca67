/*
 * Fills a price row's four Text children, which are found by name under this transform the first
 * time either InitPriceElement overload runs. The four-string overload writes each non-empty value
 * and hides the parent of any Text whose value is null or empty. The two-string overload formats
 * price and spin values with NumberGroup and writes them unconditionally.
 */
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Common;
using Tortanix.Scripts.Logic;

public class PriceElement : MonoBehaviour
{
    #region TxtPrice

    private Text _txtPrice;
    private Text _txtSaleOff;
    private Text _txtWheelSpin;
    private Text _txtSpinBonus;

    /// <summary>
    /// This flag is set after the first lookup, so later InitPriceElement calls reuse the
    /// components already found.
    /// </summary>
    private bool _isInitialize = false;

    #endregion

    #region public

    public void InitPriceElement(string sPrice, string sSaleOff, string sZon, string sZonBonus)
    {
        InitVars();

        if (!string.IsNullOrEmpty(sPrice))
        {
            _txtPrice.text = sPrice;
        }
        else
        {
            // Hiding the parent removes the whole row, not just its text. Nothing here reactivates
            // it, so reusing this element with a non-empty value later leaves that row hidden.
            _txtPrice.transform.parent.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(sSaleOff))
        {
            _txtSaleOff.text = sSaleOff;
        }
        else
        {
            _txtSaleOff.transform.parent.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(sZon))
        {
            _txtWheelSpin.text = sZon;
        }
        else
        {
            _txtWheelSpin.transform.parent.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(sZonBonus))
        {
            _txtSpinBonus.text = sZonBonus;
        }
        else
        {
            _txtSpinBonus.transform.parent.gameObject.SetActive(false);
        }
    }

    public void InitPriceElement(string sPrice, string sZon)
    {
        InitVars();
        // Unlike the other overload, this one has no null or empty check and never shows or hides
        // any parent.
        _txtPrice.text = sPrice.NumberGroup();
       
        _txtWheelSpin.text = sZon.NumberGroup();
        
    }

    #endregion

    #region init vars

    private void Awake()
    {
    }

    private void InitVars()
    {
        if (!_isInitialize)
        {
            InitVarsElement();

            _isInitialize = true;
        }
    }

    private void InitVarsElement()
    {
        // Each of these children must exist directly under this transform with exactly these names
        // for the lookups to succeed.
        _txtPrice = transform.Find("TxtPrice").GetComponent<Text>();
        _txtSaleOff = transform.Find("TxtSaleOff").GetComponent<Text>();
        _txtWheelSpin = transform.Find("TxtZon").GetComponent<Text>();
        _txtSpinBonus = transform.Find("TxtZonBonus").GetComponent<Text>();
    }

    #endregion

    #region properties

    /// <summary>
    /// These properties return null until an InitPriceElement overload has run, because Awake
    /// performs no lookup.
    /// </summary>
    public Text TxtPrice
    {
        get { return _txtPrice; }
    }

    public Text TxtSaleOff
    {
        get { return _txtSaleOff; }
    }

    public Text TxtZon
    {
        get { return _txtWheelSpin; }
    }

    public Text TxtZonBonus
    {
        get { return _txtSpinBonus; }
    }

    #endregion
}
