using UnityEngine.UI;

/// <summary>
/// The stories the player has opened, each with its text.
/// </summary>
public class StorySelectUI : BaseStageSelectUI
{
    /// <summary>
    /// The stories' texts, story id i + 1 at index i.
    /// </summary>
    public Text[] storyTexts;

    protected override void OnAwake()
    {
        base.OnAwake();

        // UIを追加
        StageSelectUIManager.Instance.AddUI(this);
    }

    /// <summary>
    /// 開放済みのストーリーだけを表示する.
    /// </summary>
    public override void Prepare()
    {
        UserData userData = SaveDataManager.Instance.Load<UserData>();
        StoryDao dao = new StoryDao();
        for (int i = 0; i < storyTexts.Length; i++)
        {
            int storyId = i + 1;
            bool open = userData.Story.ContainsKey(storyId);
            storyTexts[i].gameObject.SetActive(open);
            if (open)
            {
                storyTexts[i].text = dao.Get(storyId).text;
            }
        }
    }
}
