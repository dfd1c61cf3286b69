using Newtonsoft.Json;

namespace Com.Albetro.Cod.Protocol {

  /// <summary>
  /// The rest of the generated ProtoMailInfo: a battle mail's Content is a JSON battle report
  /// (e.g. {'reportId':'r1','players':[{'name':'P1','id':111,'type':0,'win':true,'x':22,'y':33,'armys':[{'id':101,'loss':0,'total':30}]}]}).
  /// </summary>
  public sealed partial class ProtoMailInfo {
    private BattleReportContent battleContent_;

    /// <summary>The report read from Content, parsed on first use; null when Content is no report.</summary>
    public BattleReportContent BattleContent {
      get {
        if (battleContent_ == null) ParseContent();
        return battleContent_;
      }
    }

    /// <summary>Reads Content again into BattleContent.</summary>
    public void ParseContent() {
      battleContent_ = null;
      if (string.IsNullOrEmpty(Content)) return;
      try {
        battleContent_ = JsonConvert.DeserializeObject<BattleReportContent>(Content);
      } catch (JsonException) {
      }
    }

    /// <summary>
    /// True when the local player is the attacker of the reported battle: its own entry is the one
    /// of type 0 (the defender's is type 1).
    /// </summary>
    public bool SelfAttackSide() {
      var content = BattleContent;
      if (content == null || content.players == null) return false;
      long self = global::Assets.CustomAssets.Scripts.Model.Player.PlayerData.Instance.Id;
      foreach (var player in content.players) {
        if (player.id == self) return player.type == 0;
      }
      return false;
    }
  }

  public sealed class BattleReportContent {
    public string reportId;
    public BattleReportPlayer[] players;
  }

  /// <summary>One side of a battle report; type 0 attacked, type 1 defended.</summary>
  public sealed class BattleReportPlayer {
    public long id;
    public string name;
    public int type;
    public bool win;
    public int x;
    public int y;
    public BattleReportArmy[] armys;
  }

  /// <summary>An army of one side: its arms id, the units lost and the units it had.</summary>
  public sealed class BattleReportArmy {
    public int id;
    public int loss;
    public int total;
  }
}
