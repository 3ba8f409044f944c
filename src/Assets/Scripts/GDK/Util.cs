/*
 * Void callback delegates taking zero, one or two generic arguments.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    public delegate void Callback();

    public delegate void Callback<T>(T arg1);

    public delegate void Callback<T, T2>(T arg1, T2 arg2);
}
