/*
 * Lets a host add child controls by generic type, runtime Type, existing instance or prefab.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public interface IDFControlHost
{
    T AddControl<T>() where T : dfControl;

    dfControl AddControl( Type controlType );

    void AddControl( dfControl child );

    dfControl AddPrefab( GameObject prefab );
}
