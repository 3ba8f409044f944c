/*
 * Base for UI components; close is sealed as a no-op, so subclasses cannot make close remove them.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 所有UI组件的基类,主要用于组件的通用方法上。
    /// </summary>
    public class gdk_base_UI : gdk_base_view
    {
        public gdk_base_UI() : base()
        {
        }

        public override sealed void close()
        {
            return;
        }
    }
}
