using UnityEngine;

/// <summary>
/// The mission prefabs "Level1".."Level10" that MissionStarter loads from Resources: each tagged
/// "LH" with a LevelHandler walking the player through its destinations "Des1".."DesN" (the last
/// one Final), its win zone "LW", and where the game has one, that level's own script.
/// </summary>
public static class Levels
{
    public static void Create()
    {
        GameObject line = Build.Go("GuideLine");
        line.AddComponent<LineRenderer>();
        EngineHost.MakePrefab(line);
        for (int n = 1; n <= 10; n++) EngineHost.AddResource("Level" + n, Level(n, line));
    }

    static GameObject Level(int n, GameObject line)
    {
        GameObject level = Build.Go("Level" + n);
        level.tag = "LH";
        LevelHandler handler = level.AddComponent<LevelHandler>();
        handler.lineRendererObject = line;
        handler.remainingEnemies = 3;
        int count = n == 10 ? 5 : 3;
        GameObject[] des = handler.Destinations_GOs = Build.Many(count, i =>
        {
            GameObject d = Build.Trigger("Des" + (i + 1), "Des", level.transform, false);
            d.transform.position = new Vector3(20 * n, 0, 10 * (i + 1));
            d.AddComponent<UpdateDestination>().destination_Type = i == count - 1 ? DestinationType.Final : DestinationType.Normal;
            d.AddComponent<bl_MiniMapItem>();
            return d;
        });
        Build.Trigger("LW", "LW", level.transform);
        // A destination with a voice-over reads its message out.
        des[0].AddComponent<PlayVoiceOver>().AC = Build.Clip("level" + n + "VoiceOver");
        des[0].GetComponent<UpdateDestination>().showMessage = "Head for the next marker";
        GameObject last = des[count - 1];
        switch (n)
        {
            case 2:
                Level2 l2 = level.AddComponent<Level2>();
                l2.totalEnemies = 3;
                l2.EnableDestination = last;
                break;
            case 3:
                level.AddComponent<Level3>().totalEnemies = 3;
                break;
            case 4:
                Level4 l4 = level.AddComponent<Level4>();
                l4.EnemyNumber = 3;
                l4.Extraction_Point = last;
                break;
            case 7:
                level.AddComponent<Level7>().TotalEnemy = 3;
                break;
            case 9:
                Level9 l9 = level.AddComponent<Level9>();
                l9.totalEnemy = 5;
                l9.OtherHalfEnemies = Build.Go("OtherHalfEnemies", level.transform, false);
                break;
            case 10:
                Level10 l10 = level.AddComponent<Level10>();
                l10.totalEnemies = 9;
                l10.dests = des;
                break;
        }
        return level;
    }
}
