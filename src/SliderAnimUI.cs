/*
 * Forwards a value straight to its slider, at once, with no animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel
{
    public class SliderAnimUI : MonoBehaviour
    {
        public Slider slider;

        public void SetValue(float value)
        {
            slider.value = value;
        }
    }
}
