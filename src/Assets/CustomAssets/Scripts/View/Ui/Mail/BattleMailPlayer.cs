using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail
{
    /// <summary>
    /// One side of a battle report: name, position, result, and the units lost of the units it had
    /// for each arms type (soldier, tank, mecha, plane).
    /// </summary>
    public class BattleMailPlayer : MonoBehaviour
    {
        [SerializeField] protected Text NameText;
        [SerializeField] protected Text PosText;
        [SerializeField] protected GameObject WinMark;
        [SerializeField] protected Text[] ArmyTypeTexts = new Text[4];

        public void SetData(BattleReportPlayer player)
        {
            NameText.text = player.name;
            PosText.text = string.Format("X:{0} Y:{1}", player.x, player.y);
            if (WinMark != null)
            {
                WinMark.SetActive(player.win);
            }
            var loss = new int[ArmyTypeTexts.Length];
            var total = new int[ArmyTypeTexts.Length];
            if (player.armys != null)
            {
                foreach (var army in player.armys)
                {
                    // Arms type 1..4 picks the column; an unknown arms id counts nowhere.
                    var data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(army.id);
                    if (data == null || data.Type < 1 || data.Type > ArmyTypeTexts.Length)
                    {
                        continue;
                    }
                    loss[data.Type - 1] += army.loss;
                    total[data.Type - 1] += army.total;
                }
            }
            for (int i = 0; i < ArmyTypeTexts.Length; i++)
            {
                if (ArmyTypeTexts[i] != null)
                {
                    ArmyTypeTexts[i].text = loss[i] + "/" + total[i];
                }
            }
        }
    }
}
