using System;
using TorlaBex;
using UnityEngine;

// Uses the library the way game code does, outside Unity through the stand-in in stubs/UnityEngine.
class Program
{
    static void Main()
    {
        ConfigParam config = new ConfigParam();
        // GetInt reads the hex prefix, so "0x64" comes back as 100.
        config.Add("hp", "0x64");
        config.Add("speed", "2.5");
        int hp = config.GetInt("hp", 0);
        float speed = config.GetFloat("speed", 1f);
        // "mp" was never added, so the supplied default -1 is printed.
        Console.WriteLine("config: hp=" + hp + " speed=" + speed + " missing=" + config.GetInt("mp", -1));

        PDTable save = new PDTable();
        save.SetString("name", "hero");
        save.SetInt("hp", hp);
        save.SetEnum("ease", EaseType.QuadOut);
        // AddArray returns the new array and AddTable appends a table to it, so this builds
        // items[0].name.
        save.AddArray("items").AddTable().SetString("name", "sword");
        Console.WriteLine("table: " + save.GetString("name") + " hp=" + save.GetInt("hp")
            + " first item=" + save.GetArray("items").GetTable(0).GetString("name"));

        Easing.Func curve = Easing.Get(save.GetEnum("ease", EaseType.Linear));
        for (int step = 0; step <= 4; step++)
        {
            // Arguments are step, total steps, start and change. With speed 2.5 the change is 100,
            // and QuadOut gives 75 at step 2 of 4.
            Console.WriteLine("ease " + step + "/4: " + curve(step, 4, 0, speed * 40));
        }

        // (4,3,0) lies above the segment, so the nearest point is (4,0,0).
        Vector3 point = VectorHelper.NearestPointStrict(Vector3.zero, new Vector3(10, 0, 0), new Vector3(4, 3, 0));
        Console.WriteLine("nearest point: " + ConvertHelper.Vector3ToString(point));
        Console.WriteLine("gold: " + ConvertHelper.IntToMoneyString(1234567) + "  time: " + ConvertHelper.FloatToTimeString(75.456f));
        Console.WriteLine("md5(abc): " + StringHelper.ByteToHex(TorlaBex.Hash.MD5.ComputeHash(StringHelper.ToASCIIByte("abc"))));

        DebugLog.Log(typeof(Program), "example done");
    }
}
