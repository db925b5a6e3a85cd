/// <summary>
/// Holds a stage id that is set once at construction and exposed read-only.
/// </summary>
public class UserStageData
{
    int id;

    public UserStageData(int id)
    {
        this.id = id;
    }

    public int Id 
    {
        get {
            return id;
        }
    }
}
