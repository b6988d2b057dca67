/*
 * Holds two enums: carriers coded 1 to 3 with no zero member, and phone payment kinds with None at
 * 0.
 */
using UnityEngine;

namespace Tortanix.Scripts.Enums
{
    public enum ETelcoType
    {
        //Viettel
        VTEL =1,
        //Vinaphone
        VINA = 2,
        //Mobifone
        MOBI = 3
    }
    public enum PaidByPhoneType
    {
        None =0,
        Prepaid =1,
        PostPaid =2
    }
}
