/*
 * Loads a Material for a nullable facility id and hands it to onComplete.
 */
using System;
using UnityEngine;

public interface IVillagePanelView
{
    void LoadFacilityMaterial(int? facilityId, Action<Material> onComplete);
}
