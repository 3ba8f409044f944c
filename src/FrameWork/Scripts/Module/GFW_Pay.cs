/*
 * Sends a purchase request to the platform and reports its result once. Pay writes the goods
 * fields into a JSON object, keeps one callback, and hands the text to GameSDK.GamePlat.Pay. The
 * "pay" event then fills an ItemInfo from the reply on success and calls the callback, which is
 * cleared afterwards. Only one purchase callback is held, so a second Pay before the first result
 * replaces it.
 */
using SDK.Scripts.Utils;
using SDK.Scripts.Module;
using SimpleJson;
using SDK.Scripts.App;
using SDK.Scripts.Plat;

namespace FrameWork.Scripts.Module
{


    public struct ItemInfo
    {
        public ItemInfo(int itemId = -1)
        {
            id = itemId;
            count = 0;
            price = 0f;
            desc = string.Empty;
            name = string.Empty;
            extra = string.Empty;
        }

        public int id { get; set; }

        public int count { get; set; }

        public float price { get; set; }

        public string desc { get; set; }

        public string name { get; set; }

        public string extra { get; set; }


    }

    public class GFW_Pay : BaseModule
    {
        /// <summary>
        /// 支付回调
        /// </summary>
        /// <param name="ret"></param>
        /// <param name="item">成功返回物品信息</param>
        public delegate void PayFunc(bool ret, ItemInfo item);
        //支付回调
        private PayFunc _payBack;

        private enum CallBackCode
        {
            BACK_FAILED = 0,
            BACK_SUCCESS = 1,
            BACK_CANCLE = 2
        }


        public GFW_Pay()
        {
            GameSDK.GamePlat.gamePlatEvent += OnEventBack;
        }

        //回调接收
        public void OnEventBack(string methonName, int code, string data)
        {

            if (methonName == "pay")
            {
                bool ret = (CallBackCode)code == CallBackCode.BACK_SUCCESS;
                // On failure, or when the reply lacks a key, the callback gets these defaults: id
                // -1, count 0, price 0 and empty strings.
                ItemInfo item = new ItemInfo(-1);
                if (ret) {

                    JsonObject payJson = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(data);
                    if (payJson != null) {
                        if (payJson.ContainsKey("goodsid")) {
                            // int.Parse and float.Parse throw on text that is not a number, and
                            // the exception leaves the handler before the callback runs or is
                            // cleared.
                            item.id = int.Parse(payJson["goodsid"].ToString());
                        }

                        if (payJson.ContainsKey("goodscount"))
                        {
                            item.count = int.Parse(payJson["goodscount"].ToString());
                        }

                        if (payJson.ContainsKey("price"))
                        {
                            item.price = float.Parse(payJson["price"].ToString());
                        }

                        if (payJson.ContainsKey("goodsdesc"))
                        {
                            item.desc = payJson["goodsdesc"].ToString();
                        }

                        if (payJson.ContainsKey("goodsname"))
                        {
                            item.name = payJson["goodsname"].ToString();
                        }

                        if (payJson.ContainsKey("extra"))
                        {
                            item.extra = payJson["extra"].ToString();
                        }
                    }
                }
                if (_payBack != null)
                {
                    _payBack(ret, item);
                    _payBack = null;
                }
            }
        }

        public void Pay(int id, int count, string desc, string name, float price, JsonObject payInfo = null, PayFunc cb = null) {
            if (payInfo == null)
            {
                payInfo = new JsonObject();
            }
            // float.ToString and float.Parse both follow the current culture, so 6.5 may travel as
            // "6,5" on some devices.
            payInfo.Add("price", price.ToString());//格式为string 元:RMB
            payInfo.Add("goodscount", count);
            payInfo.Add("goodsdesc", desc);
            payInfo.Add("goodsname", name);
            payInfo.Add("goodsid", id);

            // The callback is stored after the fields are added, so an Add that throws on a key
            // already in the caller's payInfo leaves the earlier callback in place.
            _payBack = cb;
            string payinfo = SimpleJson.SimpleJson.SerializeObject(payInfo);
            Debuger.Log("pay info = " + payinfo);
            GameSDK.GamePlat.Pay(payinfo);
        }
    }
}
