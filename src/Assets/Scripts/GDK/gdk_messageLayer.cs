/*
 * Message layer that fades its items. show attaches an item through the base layer and then fades
 * it in over 0.5 seconds. hide fades the item out over 0.5 seconds before the base hide removes
 * it. gdk_message_manager reaches this layer through gdk_scene_manager at index 9, z -180.
 */
using Assets.Scripts.GDK;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 消息层
    /// </summary>
    public class gdk_messageLayer : gdk_baseLayer<gdk_messageLayer>
    {
        public gdk_messageLayer()
        {
        }

        public override bool isMask()
        {
            return false;
        }

        /// <summary>
        /// 关闭层下所有预制体
        /// </summary>
        public virtual void hideAll()
        {
        }

        /// <summary>
        /// 显示预制体
        /// </summary>
        /// <param name="item"></param>
        public override void show(GameObject item)
        {
            base.show(item);
            gdk_utils.FideIn(item,0.5f);
        }

        /// <summary>
        /// 隐藏预制体
        /// </summary>
        /// <param name="item"></param>
        public override void hide(GameObject item)
        {
            // The base hide is deferred to the fade-out callback, so the item stays visible while
            // it fades.
            gdk_utils.FideOut(item,0.5f,()=>
            {
                hide_base(item);
            });
        }

        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
