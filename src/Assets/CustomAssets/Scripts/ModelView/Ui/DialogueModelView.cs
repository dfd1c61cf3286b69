/*
 * Dialogue view with no members beyond an empty constructor.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class DialogueModelView : ModelViewBase
    {
        public DialogueModelView()
        {
        }
    }
}
