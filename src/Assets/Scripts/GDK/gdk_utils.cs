/*
 * Gathers stateless static helpers for paths, time, hashing, lists, scene objects and fades.
 * getMovePath builds four control points from a start and an end and hands them to BesselPath,
 * which samples them as a cubic curve. The layers build their dimming mask from NewImage and
 * getSceneSize. Fades work by tweening the alpha of a CanvasGroup through DOTween. Random draws
 * every value from one shared generator, and the time helpers compare local dates as strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Security.Cryptography;
using System.Text;

namespace Assets.Scripts.GDK
{
    public class gdk_utils
    {
        /*************路径生成器 开始**************/
        public static List<Vector3> BesselPath(Vector3 _pos1, Vector3 _pos2, Vector3 _pos3, Vector3 _pos4)
        {
             // Each point comes from repeated linear interpolation, which evaluates a cubic curve
             // at t = i/100. Since i runs 0 to 199, t spans 0 to 1.99. Point 100 (t = 1) equals
             // _pos4, and the later points continue along the same cubic beyond it.
             List<Vector3> path = new List<Vector3>();
             for (int i = 0; i < 200; ++i)
             {
                 Vector3 posA = Vector3.Lerp(_pos1, _pos2, i / 100f);
                 Vector3 posB = Vector3.Lerp(_pos2, _pos3, i / 100f);
                 Vector3 posC = Vector3.Lerp(_pos3, _pos4, i / 100f);

                 Vector3 posX = Vector3.Lerp(posA, posB, i / 100f);
                 Vector3 posY = Vector3.Lerp(posB, posC, i / 100f);

                 Vector3 pos = Vector3.Lerp(posX, posY, i / 100f);
                 path.Add(pos);
             }
            return path;
        }

        public static List<Vector3> ToPathList(Vector3 startPos, Vector3 endPos, float resolution = 10)
        {
            // The middle point is the midpoint of the two ends, moved by resolution on x and y
            // only. For example, (0,0,0) to (10,20,4) with the default of 10 gives (15,20,2).
            return new List<Vector3>
            {
                startPos,
                new Vector3((startPos.x + endPos.x) / 2 + resolution, (startPos.y + endPos.y) / 2 + resolution, (startPos.z + endPos.z) / 2),
                endPos
            };
        }

        /*************路径生成器 结束**************/
        /*************常用算法 开始**************/
        /**
         * 获取时间戳
         */
        public static long GetTimeStamp(bool isMS = false)
        {
            // Convert.ToInt64 rounds to the nearest whole number rather than truncating, so 1.6
            // seconds gives 2.
            TimeSpan elapsedTime = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            if (isMS)
            {
                return (System.Convert.ToInt64(elapsedTime.TotalMilliseconds));
            } else
            {
                return (System.Convert.ToInt64(elapsedTime.TotalSeconds));
            }
        }
        public static string GetMD5(string strToEncrypt)
        {
            //把字符串放到byte数组中  
            //这里其实也可以不进行decode，看你的decode方式。
            //但是edcode可以让你避免一些问题，比如说你可能对中文进行的md5，这样可能会产生你无法想象的意外，当然你不进行编码也没关系  
            byte[] bytes = Encoding.UTF8.GetBytes(strToEncrypt);

            MD5 md5 = MD5.Create();//实例化一个md5对像  
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　  
            byte[] encryptData = md5.ComputeHash(bytes);
            string strResult = "";
            // Each of the 16 digest bytes becomes two lowercase hex digits, padded so 10 becomes
            // "0a", for 32 characters in all.
            for (int i = 0; i < encryptData.Length; i++)
            {
                // 将得到的字符串使用十六进制类型格式。格式后的字符是小写的字母
                strResult = strResult + Convert.ToString(encryptData[i], 16).PadLeft(2, '0');
            }
            return strResult.PadLeft(32, '0');//不满32位时前面补0  
        }
        /*************常用算法 结束**************/
        /*************数组工具 开始**************/
        public static List<T> copyList<T>(List<T> list)
        {
            // Makes a shallow copy: both lists hold the same elements. A null list throws at
            // ForEach.
            List<T> _list = new List<T>();
            list.ForEach(delegate (T i)
            {
                _list.Add(i);
            });
            return _list;
        }
        /*************数组工具 结束**************/
        /*************方法对象 开始**************/
        //将一个节点下的子节点删除
        public static void removeAllChildren(Transform transform)
        {
            // Because Destroy waits until the end of the frame, GetChild(i) still sees every
            // original child while the loop counts up.
            int childCount = transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject.Destroy(transform.GetChild(i).gameObject);
            }
        }
        //查找目标子节点
        public static Transform FindChild(Transform trans, string goName)
        {
            // Find checks the direct children, or a slash path. Failing that, each child's subtree
            // is searched depth-first in order, and the first match is returned, or null.
            Transform child = trans.Find(goName);
            if (child != null) return child;
            Transform found = null;
            for (int i = 0; i < trans.childCount; i++)
            {
                child = trans.GetChild(i);
                found = FindChild(child, goName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        /**
         * 生成Text对象（可算游戏对象）
         * */
        public static Text NewText()
        {
            GameObject content = new GameObject("Text");
            content.name = "Text";
            RectTransform trans = content.AddComponent<RectTransform>();
            Text Text = content.AddComponent<Text>();
            trans.sizeDelta = new Vector2(100, 100);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.anchoredPosition = new Vector2(0f, 0f);
            // The 14 here is only the size requested for the OS font; the text is drawn at
            // fontSize 50.
            Text.font = Font.CreateDynamicFontFromOSFont("Arial", 14);
            Text.fontStyle = FontStyle.Normal;
            Text.fontSize = 50;
            Text.lineSpacing = 1;
            Text.color = Color.red;
            Text.alignByGeometry = false;
            Text.horizontalOverflow = HorizontalWrapMode.Wrap;
            Text.verticalOverflow = VerticalWrapMode.Truncate;
            Text.supportRichText = true;
            Text.resizeTextForBestFit = false;
            Text.alignment = TextAnchor.UpperCenter;
            // This later assignment is the one that holds, so the text is centred both ways.
            Text.alignment = TextAnchor.MiddleCenter;
            // With preferred-size fitting on both axes, layout resizes the rect to fit the text,
            // replacing the 100 by 100 size.
            ContentSizeFitter m_ContentSizeFitter = content.AddComponent<ContentSizeFitter>();
            m_ContentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            m_ContentSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            return Text;
        }
        public static AnimationClip GetAnimationClipByName(string name, Animator animator)
        {
            // Searches the controller's clips by exact, case-sensitive name and returns the first
            // match, or null. An Animator without a controller throws here.
            AnimationClip[] cps = animator.runtimeAnimatorController.animationClips;
            foreach (AnimationClip ac in cps)
            {
                if (ac.name.Equals(name))
                    return ac;
            }
            return null;
        }
        /**
         * 生成Image对象（不可算游戏对象）
         * */
        public static Image NewImage()
        {
            // The image is created without a parent; callers such as initMask attach it
            // themselves.
            GameObject content = new GameObject("Image");
            RectTransform trans = content.AddComponent<RectTransform>();
            Image image = content.AddComponent<Image>();
            trans.sizeDelta = new Vector2(100, 100);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.anchoredPosition = new Vector2(0f, 0f);
            //返回生成图片
            return image;
        }
        /**
         * 生成Button对象（不可见游戏对象）
         * */
        public static RectTransform NewButton(GameObject parent = null)
        {
            GameObject content = new GameObject("Button");
            RectTransform trans = content.AddComponent<RectTransform>();
            if (parent)
            {
                // Parenting happens before the local position and scale are reset, so the button
                // sits at the parent's origin at scale one.
                trans.SetParent(parent.transform);
            }
            Image image = content.AddComponent<Image>();
            content.AddComponent<Button>();
            trans.sizeDelta = new Vector2(100, 100);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.anchoredPosition = new Vector2(0f, 0f);
            // The image is fully transparent but still a UI raycast target, which makes the button
            // an invisible clickable area.
            image.color = new Color(0, 0, 0, 0);
            return trans;
        }
        public static RectTransform NewPlane(GameObject parent, string name)
        {
            //创建对象
            GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
            // Adding a RectTransform replaces the quad's plain Transform.
            RectTransform rectTransform = gameObject.AddComponent<RectTransform>();
            rectTransform.position = new Vector2(0, 0);
            rectTransform.gameObject.name = name;
            //创建成功后转换父物体
            rectTransform.SetParent(parent.transform);
            //设置拉伸至父物体大小
            rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
            rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
            //设置锚点和轴心点
            rectTransform.anchorMin = Vector2.zero;
            // Stretch anchors from (0,0) to (1,1) make the quad's rect follow the parent's rect.
            rectTransform.anchorMax = Vector2.one;
            rectTransform.localScale = Vector3.one;
            return rectTransform;
        }
        /**
         * 获取场景大小(此方法不建议多次调用消耗性能，建议多个位置需要该变量时，采用缓存机制)
         * */
        public static Vector2 getSceneSize()
        {
            float w;
            float h;
            float leftX;
            float rightX;
            float topY;
            float bottomY;
            // Projecting the viewport's top-right corner at the camera's distance gives the world
            // point on the z = 0 plane. Left and bottom mirror it about the camera, so a camera at
            // x 0 with a right edge at 5 gives a width of 10.
            var maxXY = Camera.main.ViewportToWorldPoint(new Vector3(1, 1,
            Mathf.Abs(Camera.main.transform.position.z)));
            leftX = Camera.main.transform.position.x - (maxXY.x -
            Camera.main.transform.position.x);
            rightX = maxXY.x;
            topY = maxXY.y;
            bottomY = Camera.main.transform.position.y - (maxXY.y -
            Camera.main.transform.position.y);
            w = rightX - leftX;
            h = topY - bottomY;
            return new Vector2(w, h);
        }

        /**
         * 切割字符串
         * */
        public static string[] Split(string cell, string key)
        {
            // key is a regular expression, not literal text, so characters such as '.' or '|' need
            // escaping. Matching ignores case.
            return Regex.Split(cell, key, RegexOptions.IgnoreCase);
        }

        public static void ForeachDictionary<T>(Dictionary<string, T> dictionary, Action action)
        {
        }

        /**
         * 淡入
         * 暂时只支持通过UGUI方式进行淡入淡出
         * */

        public static void FideIn(GameObject gameObject, float time)
        {
            _FideIn(gameObject, time, delegate () { });
        }

        public static void FideIn(GameObject gameObject, float time, Action action)
        {
            _FideIn(gameObject, time, action);
        }

        private static void _FideIn(GameObject gameObject, float time, Action action)
        {
            // A CanvasGroup's alpha fades the object together with all its UI children; an
            // existing group is reused.
            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = gameObject.AddComponent<CanvasGroup>();
            }
            canvasGroup.alpha = 0;
            // The getter always returns 0, so the fade starts from 0 whatever the alpha was.
            // action runs when the tween completes.
            DOTween.To(() => 0f, x => canvasGroup.alpha = x, 1f, time).OnComplete(delegate ()
            {
                action();
            });
        }

        public static void FideOut(GameObject gameObject, float time)
        {
            _FideOut(gameObject, time, delegate () { });
        }

        public static void FideOut(GameObject gameObject, float time, Action action)
        {
            _FideOut(gameObject, time, action);
        }

        public static void _FideOut(GameObject gameObject, float time, Action action)
        {
            Debug.Log("canvasGroup:");
            Debug.Log(gameObject.name);
            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = gameObject.AddComponent<CanvasGroup>();
            }

            canvasGroup.alpha = 1;
            // The getter always returns 1, so the fade starts from fully opaque whatever the alpha
            // was. action runs when the tween completes.
            DOTween.To(() => 1f, x => canvasGroup.alpha = x, 0f, time).OnComplete(delegate ()
            {
                action();
            });
        }
        // One generator for every call: new ones made in the same clock tick share a seed and give
        // the same numbers.
        static System.Random ran = new System.Random();
        /**
         * 生成随机数
         * */
        public static int Random(int minNum, int maxNum)
        {
            // maxNum is exclusive, so Random(1, 5) gives 1 to 4. Equal bounds return minNum, and
            // maxNum below minNum throws.
            return ran.Next(minNum, maxNum);
        }
        public static TimeModel getTimeModel()
        {
            TimeModel item = new TimeModel();
            // Uses local time, and each field is an unpadded string: March is "3", not "03".
            System.DateTime currentTime = System.DateTime.Now;
            item.Year = currentTime.Year.ToString();
            item.Month = currentTime.Month.ToString();
            item.DayOfWeek = currentTime.DayOfWeek.ToString();
            item.DayOfYear = currentTime.DayOfYear.ToString();
            item.Hour = currentTime.Hour.ToString();
            item.Minute = currentTime.Minute.ToString();
            item.Second = currentTime.Second.ToString();
            return item;
        }
        public static bool getTimeModelIsCurDay(TimeModel timeModel)
        {
            TimeModel _timeModel = getTimeModel();
            // The fields are compared as strings. Matching year and day-of-year already decide the
            // result, since month and weekday follow from them.
            return _timeModel.Year == timeModel.Year &&
            _timeModel.Month == timeModel.Month &&
            _timeModel.Month == timeModel.Month &&
            _timeModel.DayOfWeek == timeModel.DayOfWeek &&
            _timeModel.DayOfYear == timeModel.DayOfYear;
        }
        /**
         * 求2D绝对距离
         * 
         * */
        public static float getMagnitude2D(Vector3 pos1, Vector3 pos2)
        {
            // pos2 takes pos1's z, so only x and y count: (0,0,5) and (3,4,-2) give 5.
            Vector3 startPos = new Vector3(pos2.x, pos2.y, pos1.z);
            return (pos1 - startPos).magnitude;
        }
        public static List<Vector3> getMovePath(Vector3 startPos, Vector3 endPos)
        {
            Vector3 offsetPos = startPos - endPos;
            var magnitude = getMagnitude2D(startPos, endPos);

            Vector3 pos1 = startPos;
            // The control points push away from the end. Start (0,0,0) and end (10,0,0) give pos2
            // (-10,0,0) and pos3 (-25,-6.67,0), so the path swings back and dips before curving to
            // the end.
            Vector3 pos2 = new Vector3(pos1.x + offsetPos.x, startPos.y, startPos.z);
            Vector3 pos3 = new Vector3(pos2.x + offsetPos.x * 1.5f, pos2.y - (magnitude / 1.5f), startPos.z);
            Vector3 pos4 = endPos;
            return BesselPath(pos1, pos2, pos3, pos4);
        }
        public static Vector3 getRandomPos2D(Vector3 pos, int offset)
        {
            // Taking the absolute value lets a negative offset work. Because the upper bound is
            // exclusive, offset 3 gives shifts from -3 to 2 on each axis, and offset 0 gives none.
            offset = Math.Abs(offset);
            int offsetX = Random(-offset, offset);
            int offsetY = Random(-offset, offset);
            return new Vector3(pos.x + offsetX, pos.y + offsetY, pos.z);
        }
        /*************方法对象 结束**************/
    }
}
