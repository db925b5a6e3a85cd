/*
 * Draws one unit by weighted random choice from the gacha table, charging the saved coin balance
 * and recording newly obtained units. Play checks the balance and a one-shot played flag, picks an
 * entry by cumulative ratio, looks up the unit, adds it to the user's units if absent, deducts the
 * cost, saves, and dispatches a PLAY event. ClearPlayed must be called before another Play can
 * succeed. Instance lazily creates the shared object, and Release drops it along with its
 * listeners.
 */
using System.Collections.Generic;
using Generic.Events;
using Generic.Util;

public class Gacha : EventDispatcher, IInitialize {
    public bool newCharacter;
    public MasterUnitDto resultUnit;

    bool played;

    static Gacha instance;
    public Gacha() {}

    public static Gacha Instance
    {
        get {
            if (instance == null) {
                instance = new Gacha();
            }
            return instance;
        }
    }

    public void Release()
    {
        RemoveAllListeners();
        instance = null;
    }

    public void Initialize()
    {
        DispatchEvent(new Event("complete"));
    }

    public bool Play()
    {
        var userData = SaveDataManager.Instance.Load<UserData>();
        if (userData.coin < GameConfig.GACHA_AMOUNT) {
            return false;
        }

        if (played) {
            return false;
        }

        played = true;

        GachaDao gachaDao = new GachaDao();

        //　抽選
        int totalRatio = gachaDao.GetTotalRatio();
        // Entries with ratios 10, 30 and 60 give running sums of 10, 40 and 100, so a roll of 25
        // fails the first test and stops at the second entry.
        int rndRatio = MathUtil.Random(0, totalRatio);
        MasterGachaUnitDto result = null;
        int ratioSum = 0;
        var masterGachaList = gachaDao.List;
        for (var i = 0; i < masterGachaList.Count; i++) {
            var dto = masterGachaList[i];
            ratioSum += dto.ratio;
            if (rndRatio < ratioSum) {
                result = masterGachaList[i];
                break;
            }
        }
        // When no entry matched, this returns false with played already set and no coins spent.
        if (result == null) {
            return false;
        }
        // 結果ユニットデータ保存
        UnitDao unitDao = new UnitDao();
        resultUnit = unitDao.Get(result.unitId);

        // 新キャラチェック
        var unitData = userData.GetUnitData(result.unitId);
        if (unitData == null) {
            newCharacter = true;
            unitData = new AllyUnitData(result.unitId);
            userData.Units.Add(unitData);
        }
        else {
            newCharacter = false;
        }

        // おさいふ処理
        userData.coin -= GameConfig.GACHA_AMOUNT;
        userData.Save();

        DispatchEvent(new GachaEvent(GachaEvent.PLAY));
        return true;
    }

    public void ClearPlayed()
    {
        played = false;
    }
}
