using AntiaddicitonStystem.Ui;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace AntiaddicitonStystem.Ui
{
    public class UiYszcView : MonoBehaviour
    {
        Button okBtn;
        Scrollbar mScrollbar;
        string showEvent= "AnyiaddicitionUiTipViewShow";
        string closedEvent = "AnyiaddicitionUiTipViewClosed";

        Color mOkBtnColor = new Color(1, 1, 1, 1);
        void Awake()
        {
            okBtn = transform.Find("Button").GetComponent<Button>();
            mScrollbar = transform.Find("Image/Scrollbar Vertical").GetComponent<Scrollbar>();
            okBtn.onClick.AddListener(ClosedView);
            mScrollbar.onValueChanged.AddListener(OnScrollbarrChange);
        }

        void OnEnable()
        {
            if (!AntiaddicitonController.Instance.IsSuccesVerify)
            {
                okBtn.image.color = new Color(okBtn.image.color.r, okBtn.image.color.g, okBtn.image.color.b, 0.3f);
            }
            else
            {
                okBtn.image.color = mOkBtnColor;
            }
        }
        private void ClosedView()
        {
            if (!AntiaddicitonController.Instance.IsSuccesVerify && mScrollbar.value > 0.05f)
            {
                AntiaddicitonUiController.Instance.ShowUiTipView("请阅读完《隐私政策》");
            }
            else
            {
                gameObject.SetActive(false);
                AntiaddicitonUiController.Instance.OnUiTipViewOkBtnDown();
            }
        }

        private void OnScrollbarrChange(float value)
        {
            if (!AntiaddicitonController.Instance.IsSuccesVerify)
            {
                if (value <= 0.05f)
                {
                    okBtn.image.color = mOkBtnColor;
                }
            }
        }

        public void SetTip(string tip)
        {

        }
    }
}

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
