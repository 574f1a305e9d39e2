using AntiaddicitonStystem.Ui;
using UnityEngine;
using LitJson;
using UnityEngine.Android;

public delegate void CallBack(JsonData data);


namespace AntiaddicitonStystem
{
    public enum AgeType
    {
        Ageless8 = 00,
        AgeGreate8Less16 = 01,
        AgeGreate16Less18 = 02,
        AgeGreate18 = 03,
    }
}

namespace AntiaddicitonStystem
{
    /// <summary>
    /// 防沉迷控制：实名认证结果来自实名认证服务；同意隐私政策后检查实名认证，未通过时提示
    /// </summary>
    public class AntiaddicitonController : MonoBehaviour
    {
        public static AntiaddicitonController Instance;

        //实名认证是否通过
        public bool IsSuccesVerify
        {
            get { return StandIn.RealNameService.IsVerified; }
        }

        void Awake()
        {
            Instance = this;
        }

        //隐私政策已同意，继续：检查实名认证
        public void Verify()
        {
            if (!IsSuccesVerify)
            {
                AntiaddicitonUiController.Instance.ShowUiTipView("请先完成实名认证");
            }
        }
    }
}
