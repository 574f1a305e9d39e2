/*
 * Builds the order-number request for a product. GetBillNo packs the request URL, device id, the
 * DSDKManager channel and the product fields into a dictionary. It passes that to
 * DNetworkManager.RequestGameServer, and the error flag and parsed result go to the optional
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 外网请求管理器
/// </summary>
public class DNetController : MonoSingleton<DNetController>
{

    #region 游戏服务器

    private const string serverUrl = "https://pay.example/game/index.php/ajaxgateway/index";
    private const string centerUrl = "https://pay.example/game/index.php/ajaxgateway/index";


    private string GetUrl(RequestVO vo)
    {
        // isCenter defaults to true and GetBillNo never sets it, so that request always uses
        // centerUrl, giving base/pay_c/getBillNo.
        var url = vo.isCenter ? centerUrl : serverUrl;
        url = string.Format("{0}/{1}/{2}", url, vo.action, vo.method);
        return url;
    }
	#endregion

	#region 获取订单号

	public void GetBillNo(DProductInfo productInfo, Action<bool, DResultClass> cb = null){
		var dict = new Dictionary<string, object> ();
		var requestVO = new RequestVO ();
		requestVO.action = "pay_c";
		requestVO.method = "getBillNo";
		// The "url" entry is not posted: DNetworkManager removes it and uses it as the target
		// before it builds the form.
		dict.Add ("url", GetUrl (requestVO));
		dict.Add ("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
		dict.Add ("channelId", MonoSingleton<DSDKManager>.Instance.Channel);
		dict.Add ("productId", productInfo.productId);
		dict.Add ("price", productInfo.productPrice);
		dict.Add ("title", productInfo.productName);
		dict.Add ("desc",productInfo.productDes);

		//请求游戏服务器
		MonoSingleton<DNetworkManager>.Instance.RequestGameServer (dict, (bool isErr, DResultClass res)=>{
			if(cb!=null){
				cb(isErr,res);
			}
		});
		
	}

	#endregion

    //请求用实体
    private class RequestVO
    {
        public string action;
        public string method;

        //true:请求热更服务器   false:请求游戏服务器
        public bool isCenter = true;
    }
}
