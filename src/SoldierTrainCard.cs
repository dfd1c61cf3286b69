/*
 * Card for the arms queue in training. SetQueue shows or hides the box, writes the backlog count
 * with thousands separators, and loads the unit icon from "Prefabs/UI/Soldier/" plus the gds icon
 * name. Its cancel button asks the server to cancel that queue by id.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class SoldierTrainCard:MonoBehaviour
{
    [SerializeField] protected GameObject QueueBox;
    [SerializeField] protected Text TrainNum;
    [SerializeField] protected Button CancleBtn;
    [SerializeField] protected Image TrainImg;

    private ProtoArmsQueue _paq;

    private void Start()
    {
        CancleBtn.onClick.AddListener(OnCancleClick);
    }

    private void OnCancleClick()
    {
        NotifyArmsQueueCancel cancle = new NotifyArmsQueueCancel();
        // Sends the id of the queue last passed to SetQueue.
        cancle.QueueId = _paq.Id;
        NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyArmsQueueCancel, cancle);
    }

    public void SetQueue(ProtoArmsQueue que)
    {
        _paq = que;
        if (_paq == null)
        {
            QueueBox.SetActive(false);
        }
        else
        {
            QueueBox.SetActive(true);
            TrainNum.text = que.BacklogCount.ToString("n0");
            ArmsData data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(que.ArmyId);
            // With no gds entry the count is still shown, but the previous sprite is kept.
            if(data==null)
            {
                return;
            }
            TrainImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + data.Icon);
        }
    }
}
