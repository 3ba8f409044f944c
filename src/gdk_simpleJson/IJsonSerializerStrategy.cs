using SDK.Scripts.Utils;
using System;
using UnityEngine;

namespace gdk_simpleJson
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("simple-json", "1.0.0")]
    public interface IJsonSerializerStrategy
    {
        bool TrySerializeNonPrimitiveObject(object input, out object output);
        object DeserializeObject(object value, Type type);
    }
}
