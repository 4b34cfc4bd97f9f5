/*
 * Shows or hides the view by switching the GameObject's active state, then raises OnShown or
 * OnHidden at once.
 */
namespace Shared.WindowSystem.Views
{
    public class GameObjectView : View
    {
        public override void Show()
        {
            gameObject.SetActive(true);
            OnShown?.Invoke();
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
            OnHidden?.Invoke();
        }
    }
}
