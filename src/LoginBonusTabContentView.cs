/*
 * Exposes its serialized UIGrid through a read-only Grid property.
 */
using UniRx;
using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;


public class LoginBonusTabContentView : NGUIBase
{	
    [SerializeField]
    private UIGrid grid;

    public UIGrid Grid 
    {
        get{ return grid; }
    }
}
