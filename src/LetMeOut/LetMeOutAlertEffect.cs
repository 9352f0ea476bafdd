/*
 * Both coroutines run Animate, which lasts sDuration seconds and on each frame sets the
 * background's alpha and the container's x and y scale from one progress value. Appear maps time
 * to a value rising from 0 to 1, disappear to one falling from 1 to 0, and only disappear then
 * runs its completion.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// The alerts' animations: the dimmed background fades in while the container grows to full
    /// size, and the reverse on the way out.
    /// </summary>
    public static class LetMeOutAlertEffect
    {
        private const float sDuration = 0.2f;

        public static IEnumerator PlayScaleAppearAnimation(Image background, GameObject container)
        {
            // The alpha the background has when the coroutine starts is used as the full value, so
            // it has to hold the target alpha before playing; the fade goes from 0 up to it.
            float alpha = background.color.a;
            yield return Animate(background, container, t => t, alpha);
        }

        public static IEnumerator PlayScaleDisappearAnimation(Image background, GameObject container, Action completion)
        {
            float alpha = background.color.a;
            yield return Animate(background, container, t => 1f - t, alpha);
            if (completion != null)
            {
                completion();
            }
        }

        private static IEnumerator Animate(Image background, GameObject container, Func<float, float> progress, float alpha)
        {
            // The last pass runs once time reaches sDuration, and Min clamps it to 1, so the final
            // frame lands exactly on the end value. With a deltaTime of 0.05 the passes fall at 0,
            // 0.05, 0.1, 0.15 and 0.2, or at a clamped 0.25 if float sums fall just short.
            for (float time = 0f; ; time += Time.deltaTime)
            {
                float p = progress(Mathf.Min(1f, time / sDuration));
                Color color = background.color;
                background.color = new Color(color.r, color.g, color.b, alpha * p);
                container.transform.localScale = new Vector3(p, p, 1f);
                if (time >= sDuration)
                {
                    yield break;
                }
                yield return null;
            }
        }
    }
}
