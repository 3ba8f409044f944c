/*
 * Gives each subclass one instance, created on first use of Instance, and shows items under a root
 * GameObject set by setNode. setNode must be called before show or hide, because both use that
 * root. A count of shown items drives an optional mask. A layer whose isMask returns true gets a
 * half-transparent black image under its root, active while the count is above zero.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /**
     * C#实现单例泛型
     * */
    public abstract class gdk_baseLayer<T> where T : gdk_baseLayer<T>, new()
    {
        private static T _instance;
        private GameObject node;
        private GameObject mask;
        /// <summary>
        /// Goes up by one for each show and down by one for each hide; checkMaskLayer reads only
        /// whether it is above zero.
        /// </summary>
        private int childCount;
        private GameObject[] items;
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created with new T(), not as a component, so the instance has no scene
                    // presence until setNode gives it a root.
                    _instance = new T();
                }
                return _instance;
            }
        }
        public virtual bool isMask()
        {
            return false;
        }
        public virtual void setNode(GameObject _node)
        {
            node = _node;
            // Resetting to zero means a newly set node starts with its mask hidden.
            childCount = 0;
            if (isMask())
            {
                initMask();
            }
        }

        public virtual GameObject getNode()
        {
            return node;
        }
        private void initMask()
        {
            mask = gdk_utils.NewImage().gameObject;
            mask.name = node.name + "[mask]";
            mask.SetActive(false);
            RectTransform rectTransform = mask.GetComponent<RectTransform>();
            // The mask is twice the camera's world-space view in each direction, so a 10 by 6 view
            // gives a 20 by 12 mask.
            rectTransform.sizeDelta = gdk_utils.getSceneSize()*new Vector3(2, 2, 0);
            mask.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 0.49019608f);
            rectTransform.SetParent(node.transform);
            rectTransform.localPosition = new Vector3(0, 0, 1f);
            rectTransform.localScale = Vector3.one;
        }

        public virtual void show(GameObject item)
        {
            _show(item);
        }
        public virtual void hide(GameObject item)
        {
            _hide(item);
        }
        private void _show(GameObject item)
        {
            childCount++;
            item.SetActive(true);
            // With worldPositionStays false, the item keeps its local position, rotation and scale
            // relative to the new parent.
            item.transform.SetParent(node.transform, false);
            checkMaskLayer();
        }

        private void _hide(GameObject item)
        {
            childCount--;
            // Unity defers Destroy to the end of the frame, so the item still exists while the
            // mask is updated.
            UnityEngine.Object.Destroy(item);
            checkMaskLayer();
        }

        private void checkMaskLayer()
        {
            if (isMask() == false)
            {
                return;
            }
            if (childCount > 0)
            {
                mask.SetActive(true);
            }
            else
            {
                mask.SetActive(false);
            }
        }
    }
}
