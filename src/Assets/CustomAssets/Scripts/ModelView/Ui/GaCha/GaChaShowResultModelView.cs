/*
 * Carries a gacha result to its window. SetData ignores a null param, keeping the previous
 * ResultData and posting no change. Otherwise it casts to GaChaShowResultData, which throws for
 * any other type, stores the result and calls SafePostDataChangeEvent, without calling
 * base.SetData.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.GaCha
{
    public class GaChaShowResultData
    {
        public int ShowType;
        public RepeatedField<int> IdList;
        public RepeatedField<ResItemLottery.Types.LotteryItemInfo> LotterList;
        public int AgainDiamond;
        public string AgainText;
        public ReqItemLottery Rhl;
    }

    public class GaChaShowResultModelView : WindowModelViewBase
    {
        public GaChaShowResultData ResultData;

        public override void SetData(object param)
        {
            if (param == null)
            {
                return;
            }
            ResultData = (GaChaShowResultData) param;
            SafePostDataChangeEvent();
        }
    }
}
