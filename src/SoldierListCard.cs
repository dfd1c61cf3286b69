/*
 * One training-queue slot: SetOpen toggles the lock overlay. An open slot shows a SoldierTrainCard
 * cloned from the Card template into CardBox, and that card is reused across updates.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

public class SoldierListCard : MonoBehaviour {
    [SerializeField]
    protected SoldierTrainCard Card;
    [SerializeField]
    protected GameObject Lock;
    [SerializeField]
    protected Transform CardBox;
    private SoldierTrainCard _currentcard;

    private bool _isOpen;
    // Use this for initialization
    private void Start()
    {
    }
    public void SetOpen(bool value)
    {
        _isOpen = value;
        Lock.SetActive(!_isOpen);
    }

    public void SetArmsQueue(ProtoArmsQueue paq)
    {
        // Locked slots ignore queue updates, and a null queue removes the shown card.
        if (!_isOpen)
        {
            return;
        }
        if (paq==null)
        {
            if (_currentcard!=null)
            {
                Destroy(_currentcard.gameObject);
            }
            return;
        }
        if (_currentcard==null)
        {
            // Created on the first non-null queue and afterwards only refreshed through SetQueue.
            _currentcard=Card.AddChildAsLastSibling<SoldierTrainCard>(CardBox);
        }
        _currentcard.SetQueue(paq);
    }
}
