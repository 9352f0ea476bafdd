/*
 * Fills a row of game selection cells and plays their entrance animation. RenderRow gives each
 * cell one model and hides the cells beyond the model count. ShowInitEffect then starts a delayed
 * coroutine for each cell still active. Each coroutine briefly hides its cell and then stretches
 * it vertically back to normal scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace LetMeOut
{
	public class LetMeOutGameSelectionRow : MonoBehaviour
	{
		[SerializeField]
		private List<LetMeOutGameSelectionItem> items;

		public void RenderRow(int chapter, int stage, List<LetMeOutGameItemModel> models)
		{
			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i < models.Count) {
					if (!item.gameObject.activeSelf) {
						item.gameObject.SetActive(true);
					}

					var model = models[i];
					item.RenderItem(chapter, stage, model.gameIndex, model.stars, model.state);
				} else if (item.gameObject.activeSelf) {
					item.gameObject.SetActive(false);
				}
			}
		}

		public void ShowInitEffect()
		{
			var delay = 0f;
			for (int i = 0; i < items.Count; i++) {
				if (i != 0) {
					// The delay grows by two frames at 60 fps: cell 0 waits 0 s, cell 1 waits 4/60
					// s and cell 2 waits 6/60 s.
					delay = (i + 1) * 2 / 60f;
				}
				var item = items[i];
				// Cells hidden by RenderRow stay hidden.
				if (!item.gameObject.activeSelf) {
					continue;
				}
				StartCoroutine(_PlayRowInitEffect(item, delay));
			}
		}

		IEnumerator _PlayRowInitEffect(LetMeOutGameSelectionItem item, float delay)
		{
			var itemTransform = item.transform;

			item.gameObject.SetActive(false);
			yield return new WaitForSeconds(delay);
			item.gameObject.SetActive(true);

			// The cell starts squashed to 24/41 height and overshoots to 45/41 over 8/60 s. It
			// settles back to 1 only after that wait.
			itemTransform.localScale = new Vector2(1, 24f / 41);
			itemTransform.DOScaleY(45f / 41, 8 / 60f);
			yield return new WaitForSeconds(8 / 60f);
			itemTransform.DOScaleY(1, 6 / 60f);
		}
	}

	/// <summary>
	/// Holds the zero-based game index, star count and state that RenderRow passes to RenderItem.
	/// </summary>
	public class LetMeOutGameItemModel
	{
		public int gameIndex;
		public int stars;
		public GameCompleteState state;
	}
}
