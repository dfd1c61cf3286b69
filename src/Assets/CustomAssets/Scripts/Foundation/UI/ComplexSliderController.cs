/*
 * Keeps a Slider, an InputField and plus and minus buttons in step around one integer. Every
 * control writes through the Value setter, which clamps the value to Min..Max, pushes the result
 * into each control that shows something else, and raises ValueChangeEvent only when the stored
 * value changes. Awake wires the listeners, applies the serialized Min and Max and shows the
 * starting value.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    //应用此组件的组件需赶在该脚本执行Awake前为SetMinAndMax赋值 例如在父类的Awake中添加][DefaultExecutionOrder(-1)]
    public class ComplexSliderController : MonoBehaviour
    {
        [SerializeField]
        protected Slider Slider;
        [SerializeField]
        protected InputField InputField;
        [SerializeField]
        protected Button PlusButton;
        [SerializeField]
        protected Button MinusButton;
        [SerializeField]
        protected int Min;
        [SerializeField]
        protected int Max;

        private int _value;

        public int Value
        {
            get { return _value; }
            set
            {
                var tvalue = Mathf.Clamp(value, Min, Max);

                // Writing only when the values differ keeps a control's own callback from
                // re-entering the setter with a value it already shows. For example, typing 150
                // with Max 100 rewrites the field to 100.
                if (tvalue != Mathf.RoundToInt(Slider.value))
                {
                    Slider.value = tvalue;
                }

                if (tvalue.ToString() != InputField.text)
                {
                    InputField.text = tvalue.ToString();
                }

                if (_value == tvalue)
                {
                    return;
                }

                _value = tvalue;
                ValueChangeEvent.SafePostEvent();
            }
        }

        public void SetMinAndMax(int min, int max)
        {
            Slider.minValue = Min = min;
            Slider.maxValue = Max = max;
        }

        protected virtual void Awake()
        {
            Slider.onValueChanged.AddListener(
                value => { Value = Mathf.RoundToInt(value); });
            MinusButton.onClick.AddListener(() => { Value--; });
            PlusButton.onClick.AddListener(() => { Value++; });
            InputField.onValueChanged.AddListener(
                text =>
                {
                    int result;
                    // Text that does not parse, such as an empty field or a lone minus sign, is
                    // replaced with the current value.
                    if (!int.TryParse(text, out result))
                    {
                        InputField.text = Value.ToString();
                    }
                    else
                    {
                        Value = result;
                    }
                });
            SetMinAndMax(Min, Max);
            InputField.text = _value.ToString();
            Slider.value = _value;
        }

        public System.Action ValueChangeEvent;
    }
}
