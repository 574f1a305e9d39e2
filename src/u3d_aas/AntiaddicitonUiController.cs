using UnityEngine;
using UnityEngine.UI;

namespace AntiaddicitonStystem.Ui
{
    /// <summary>
    /// 防沉迷界面控制：启动时未实名认证则显示隐私政策（UiYszcView），显示提示，隐私政策确定后交给 AntiaddicitonController 继续
    /// </summary>
    public class AntiaddicitonUiController : MonoBehaviour
    {
        public static AntiaddicitonUiController Instance;

        public UiYszcView mYszcView;   //隐私政策界面
        public Text mTipText;          //提示

        private int mTipIndex;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            if (!AntiaddicitonController.Instance.IsSuccesVerify)
            {
                mYszcView.gameObject.SetActive(true);
            }
        }

        //显示提示，2 秒后消失
        public void ShowUiTipView(string tip)
        {
            mTipText.text = tip;
            mTipText.gameObject.SetActive(true);
            StartCoroutine(HideUiTipView(++mTipIndex));
        }

        System.Collections.IEnumerator HideUiTipView(int index)
        {
            yield return new WaitForSeconds(2f);
            if (index == mTipIndex)
            {
                mTipText.gameObject.SetActive(false);
            }
        }

        //隐私政策确定（界面已关闭）：进行实名认证
        public void OnUiTipViewOkBtnDown()
        {
            mTipIndex++;
            mTipText.gameObject.SetActive(false);
            AntiaddicitonController.Instance.Verify();
        }
    }
}
