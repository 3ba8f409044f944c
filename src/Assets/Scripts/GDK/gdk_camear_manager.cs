/*
 * Plain class with only a public parameterless constructor.
 */
using UnityEngine;

namespace Assets.Scripts.GDK {
    public class gdk_camear_manager {
        public gdk_camear_manager() {

        }
    }
}
