/*
 * Keeps loaded user data and a castle prefab name in a lazily created singleton. Initialize loads
 * UserData through SaveDataManager, sets the prefab name, then dispatches "complete"; Release
 * drops listeners and clears the instance.
 */
using UnityEngine;
using Generic.Events;


public class Title : EventDispatcher, IInitialize
{
    static Title instance;
    string castlePrefab;
    UserData userData;

    public Title() { }

    public static Title Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Title();
            }
            return instance;
        }
    }

    public string CastlePrefab
    {
        get
        {
            return castlePrefab;
        }
    }

    public UserData UserData
    {
        get
        {
            return userData;
        }
    }

    public void Release()
    {
        this.RemoveAllListeners();
        // The next Instance access then builds a fresh, uninitialized object.
        instance = null;
    }

    public void Initialize()
    {
        userData = SaveDataManager.Instance.Load<UserData>();
        castlePrefab = "castle009";
        // Dispatched last, so listeners already see both values set.
        this.DispatchEvent(new Generic.Events.Event("complete"));
    }
}
