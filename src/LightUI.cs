using System.Collections.Generic;
using UnityEngine;

namespace LightUI
{
    /// <summary>
    /// The object that hosts a bound item template.
    /// </summary>
    public class UIDataBinder : MonoBehaviour { }

    /// <summary>
    /// The named values handed to a template's Bind; a missing name throws on read.
    /// </summary>
    public class CommonDataCollection : Dictionary<string, object> { }
}
