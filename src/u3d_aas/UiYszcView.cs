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
