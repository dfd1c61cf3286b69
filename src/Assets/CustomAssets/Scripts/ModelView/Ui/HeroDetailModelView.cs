/*
 * Shows one hero's details. SetData uses the passed ProtoHero only for its Id and stores the
 * player's own hero record for that Id. It returns without posting when the param is null.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;


namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class HeroDetailModelView : WindowModelViewBase
    {
        public ProtoHero CurrentHeroData;

        public override void SetData(object param)
        {
            base.SetData(param);

            var data = (ProtoHero) param;
            if (data == null)
            {
                return;
            }

            CurrentHeroData = NoObjSingleton<PlayerData>.Instance.GetHeroDataById(data.Id);

            SafePostDataChangeEvent();
        }
    }
}
