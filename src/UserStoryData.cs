/// <summary>
/// Holds a story id fixed at construction and exposed read-only.
/// </summary>
public class UserStoryData
{
    int id;

    public UserStoryData(int id)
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
