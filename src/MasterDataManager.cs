/*
 * Loads every master data table from Unity Resources into DTO lists once and exposes them through
 * getter-only properties. Initialize runs the seven loaders in sequence, marks the manager
 * initialized, and dispatches "complete". Later calls only dispatch "complete" and do not reload.
 * Each loader builds a new list, loads a scriptable asset by its resource path, and converts every
 * row of that asset's first sheet with SetParam. The properties return null until Initialize has
 * run.
 */
using System.Collections.Generic;
using UnityEngine;
using Generic.Events;

public class MasterDataManager : EventDispatcher, IInitialize
{
    static MasterDataManager instance;

    /// <summary>
    /// This is set only after all loaders finish, so if a loader throws it stays false and a later
    /// Initialize reloads everything.
    /// </summary>
    bool initialized;

    List<MasterStageDto> stageData;
    List<MasterStageLayoutDto> stageLayoutData;
    List<MasterUnitDto> unit;
    List<MasterEnemyUnitDto> enemyUnit;
    List<MasterLordUnitDto> lordUnit;
    List<MasterGachaUnitDto> gachaUnit;
    List<MasterStoryDto> story;

    /// <summary>
    /// The instance is created on first access. Unlike Gacha there is no Release, so the instance
    /// and its loaded lists stay alive.
    /// </summary>
    public static MasterDataManager Instance
    {
        get{
            if (instance == null) {
                instance = new MasterDataManager();
            }
            return instance;
        }
    }

    public List<MasterStageDto> StageData 
    {
        get {
            return stageData;
        }
    }

    public List<MasterStageLayoutDto> StageLayoutData 
    {
        get {
            return stageLayoutData;
        }
    }

    public List<MasterUnitDto> Unit 
    {
        get {
            return unit;
        }
    }

    public List<MasterEnemyUnitDto> EnemyUnit 
    {
        get {
            return enemyUnit;
        }
    }

    public List<MasterLordUnitDto> LordUnit 
    {
        get {
            return lordUnit;
        }
    }

    public List<MasterGachaUnitDto> GachaUnit 
    {
        get {
            return gachaUnit;
        }
    }

    public List<MasterStoryDto> Story 
    {
        get {
            return story;
        }
    }


    public void Initialize()
    {
        // Repeat calls still dispatch complete, so a caller waiting for the event is answered.
        if (initialized) {
            DispatchEvent(new Event("complete"));
            return;
        }

        // No loader reads another loader's list, so this order only decides which failure surfaces
        // first.
        LoadStageData();
        LoadStageLayoutData();
        LoadUnitData();
        LoadEnemyUnitData();
        LoadLordUnitData();
        LoadGachaData();
        LoadStoryData();
        initialized = true;
        DispatchEvent(new Event("complete"));
    }

    void LoadStageData()
    {
        // Replacing the list rather than clearing it means a reload leaves the lists callers
        // already hold unchanged.
        stageData = new List<MasterStageDto>();
        string path = ResourcePath.MASTER_STAGE;
        // The as cast yields null when the asset is missing or of another type, and the sheets
        // access on the next line would then throw.
        MasterStageEntity masterStageEntity = Resources.Load(path) as MasterStageEntity;
        // Only the first sheet is read, so rows on any other sheet are ignored.
        foreach (var model in masterStageEntity.sheets[0].list) {
            MasterStageDto dto = new MasterStageDto();
            dto.SetParam(model);
            stageData.Add(dto);
        }
    }

    void LoadStageLayoutData()
    {
        stageLayoutData = new List<MasterStageLayoutDto>();
        string path = ResourcePath.MASTER_STAGE_LAYOUT;
        MasterStageLayoutEntity masterStageLayoutEntity = Resources.Load(path) as MasterStageLayoutEntity;
        foreach (var model in masterStageLayoutEntity.sheets[0].list) {
            MasterStageLayoutDto dto = new MasterStageLayoutDto();
            dto.SetParam(model);
            stageLayoutData.Add(dto);
        }
    }

    void LoadUnitData()
    {
        unit = new List<MasterUnitDto>();
        string path = ResourcePath.MASTER_UNIT;
        MasterUnitEntity masterUnitEntity = Resources.Load(path) as MasterUnitEntity;
        foreach (var model in masterUnitEntity.sheets[0].list) {
            MasterUnitDto dto = new MasterUnitDto();
            dto.SetParam(model);
            unit.Add(dto);
        }
    }

    void LoadEnemyUnitData()
    {
        enemyUnit = new List<MasterEnemyUnitDto>();
        string path = ResourcePath.MASTER_ENEMY_UNIT;
        MasterEnemyUnitEntity masterEnemyUnitEntity = Resources.Load(path) as MasterEnemyUnitEntity;
        foreach (var model in masterEnemyUnitEntity.sheets[0].list) {
            MasterEnemyUnitDto dto = new MasterEnemyUnitDto();
            dto.SetParam(model);
            enemyUnit.Add(dto);
        }
    }

    void LoadLordUnitData()
    {
        lordUnit = new List<MasterLordUnitDto>();
        string path = ResourcePath.MASTER_LOAD_UNIT;
        MasterLordUnitEntity masterLordUnitEntity = Resources.Load(path) as MasterLordUnitEntity;
        foreach (var model in masterLordUnitEntity.sheets[0].list) {
            MasterLordUnitDto dto = new MasterLordUnitDto();
            dto.SetParam(model);
            lordUnit.Add(dto);
        }
    }

    void LoadGachaData()
    {
        gachaUnit = new List<MasterGachaUnitDto>();
        string path = ResourcePath.MASTER_GACHA;
        MasterGachaUnitEntity masterGachaUnitEntity = Resources.Load(path) as MasterGachaUnitEntity;
        foreach (var model in masterGachaUnitEntity.sheets[0].list) {
            MasterGachaUnitDto dto = new MasterGachaUnitDto();
            dto.SetParam(model);
            gachaUnit.Add(dto);
        }
    }

    void LoadStoryData()
    {
        story = new List<MasterStoryDto>();
        string path = ResourcePath.MASTER_STORY;
        MasterStoryEntity masterStoryEntity = Resources.Load(path) as MasterStoryEntity;
        // Rows are added in sheet order, so list order matches the asset's row order.
        foreach (var model in masterStoryEntity.sheets[0].list) {
            MasterStoryDto dto = new MasterStoryDto();
            dto.SetParam(model);
            story.Add(dto);
        }
    }
}
