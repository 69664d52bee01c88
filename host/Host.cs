// The engine's part of a map run: sets up the players and variables the map expects on the
// stand-in engine, creates RMScript, calls its Main() as the game does and prints what it built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class Host
{
    /// <summary>
    /// Printed after the error text on every argument error, just before Main returns 2.
    /// </summary>
    const string Usage = "usage: Host [--seed N] [--coop] [--civ P=Name]... [--var name=value]... [--log]";

    /// <summary>
    /// Player 1 is human; 4 is human only in coop; 2 and 3 are the computer opponents; 5, 6 and 7
    /// own the villages and walls. Every civ is Greek unless civs names another.
    /// </summary>
    public static void SetUp(int seed, bool coop, IDictionary<int, string> civs, IDictionary<string, string> variables)
    {
        // Reset must come first: it replaces the Players array with 8 fresh slots and empties
        // Variables, so anything set before it is lost. Its seed also starts the engine's random
        // source, so the same seed and options give the same run.
        MapEngine.Reset(seed);
        // Row i holds player i's x and z as map fractions. Players 1 to 4 sit in the four corners,
        // and 0, 5, 6 and 7 share the centre. This table and teams each have 8 rows, one for each
        // slot Reset creates, and the loop below relies on that.
        float[,] locations = { { 0.5f, 0.5f }, { 0.1f, 0.1f }, { 0.1f, 0.9f }, { 0.9f, 0.1f }, { 0.9f, 0.9f }, { 0.5f, 0.5f }, { 0.5f, 0.5f }, { 0.5f, 0.5f } };
        int[] teams = { 0, 1, 2, 2, 1, 3, 3, 3 };
        for (int i = 0; i < MapEngine.Players.Length; i++)
        {
            Player player = MapEngine.Players[i];
            // Without --coop, player 4 stays a computer player, still on player 1's team.
            player.Human = i == 1 || (i == 4 && coop);
            player.Team = teams[i];
            player.X = locations[i, 0];
            player.Z = locations[i, 1];
            string civ;
            // A player not named in civs keeps the Player default, Greek. A given name is stored
            // as it stands, with no check against the engine's civ list.
            if (civs != null && civs.TryGetValue(i, out civ))
                player.Civ = civ;
        }
        // Written after Reset so that Reset does not clear them; each entry replaces any earlier
        // value under the same name.
        if (variables != null)
            foreach (KeyValuePair<string, string> v in variables)
                MapEngine.Variables[v.Key] = v.Value;
    }

    public static int Main(string[] args)
    {
        // Without --seed every run uses seed 0, so it repeats the same random choices.
        int seed = 0;
        bool coop = false, log = false;
        Dictionary<int, string> civs = new Dictionary<int, string>();
        Dictionary<string, string> variables = new Dictionary<string, string>();
        try
        {
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    // Value moves i onto the option's argument, so the loop's i++ then steps past
                    // it instead of reading it as an option.
                    case "--seed": seed = int.Parse(Value(args, ref i)); break;
                    case "--coop": coop = true; break;
                    case "--log": log = true; break;
                    // Example: --civ 4=Egyptian gives Pair the result {"4", "Egyptian"} and sets
                    // player 4's civ. A later --civ for the same player wins, and player 0 is not
                    // accepted.
                    case "--civ":
                        string[] civ = Pair(Value(args, ref i));
                        int player = int.Parse(civ[0]);
                        if (player < 1 || player > 7)
                            throw new FormatException("player must be 1 to 7: " + civ[0]);
                        civs[player] = civ[1];
                        break;
                    case "--var":
                        // Pair splits at the first '=', so --var a=b=c stores "b=c" under "a".
                        string[] variable = Pair(Value(args, ref i));
                        variables[variable[0]] = variable[1];
                        break;
                    default: throw new FormatException("unknown option " + args[i]);
                }
            }
        }
        catch (FormatException e)
        {
            // Exit codes are 2 for bad options, 1 when the script throws and 0 when the report is
            // printed.
            Console.Error.WriteLine("error: " + e.Message + "; " + Usage);
            return 2;
        }
        // Must run before RMScript is created, because the script reads players and variables from
        // MapEngine.
        SetUp(seed, coop, civs, variables);
        try
        {
            new RMScript().Main();
        }
        catch (Exception e)
        {
            // Any exception from the script ends the run here, and nothing of what the script had
            // built is printed.
            Console.Error.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            return 1;
        }
        Console.Write(Report(log));
        return 0;
    }

    static string Value(string[] args, ref int i)
    {
        // The pre-increment moves i onto the value; when that runs past the end, args[i - 1] is
        // the option itself. Example: args {"--seed"} makes i 1, which equals the length, so the
        // message is "--seed needs a value".
        if (++i >= args.Length)
            throw new FormatException(args[i - 1] + " needs a value");
        return args[i];
    }

    static string[] Pair(string text)
    {
        int eq = text.IndexOf('=');
        // Rejects text with no '=' (IndexOf gives -1) and text whose name is empty, such as "=x"
        // (IndexOf gives 0).
        if (eq <= 0)
            throw new FormatException("expected name=value: " + text);
        return new[] { text.Substring(0, eq), text.Substring(eq + 1) };
    }

    static string Params(TriggerPart part)
    {
        // Example: a part named Timer with one parameter Seconds=5 prints as "Timer (Seconds=5)",
        // and a part with no parameters prints only its name. Repeated parameter names all appear,
        // in the order they were set.
        return part.Name + (part.Params.Count == 0 ? "" : " (" + string.Join(", ", part.Params.Select(p => p.Key + "=" + p.Value)) + ")");
    }

    /// <summary>A readable account of everything the script asked the engine for.</summary>
    public static string Report(bool log)
    {
        StringBuilder r = new StringBuilder();
        // Floats are formatted with the invariant culture, so the decimal separator is a point
        // whatever the machine's locale.
        string F(float f) => MapEngine.Format(f);
        r.AppendLine("Map " + F(MapEngine.MapX) + " x " + F(MapEngine.MapZ) + ", elevation " + MapEngine.Elevation + ", base mix " + MapEngine.BaseMix + ", map type " + MapEngine.MapType + ", lighting " + MapEngine.LightingSet);
        r.AppendLine("Status \"" + MapEngine.StatusText + "\" at " + F(MapEngine.Progress));
        foreach (KeyValuePair<string, string> p in MapEngine.ObjectReplacements)
            r.AppendLine("Object replacement " + p.Key + " -> " + p.Value);
        foreach (KeyValuePair<string, string> p in MapEngine.CliffReplacements)
            r.AppendLine("Cliff replacement " + p.Key + " -> " + p.Value);
        // Areas that were created but never built are left out of both the listing and the area
        // total. The list is computed once so that both uses agree.
        List<Area> built = MapEngine.Areas.Where(a => a.Built).ToList();
        foreach (Area a in built)
        {
            r.AppendLine("Area " + a.Name + " at " + F(a.X) + "," + F(a.Z) + ": " + string.Join(", ", a.Settings.Select(s => s.Key + " " + s.Value)));
            if (a.Classes.Count > 0)
                r.AppendLine("  classes " + string.Join(", ", a.Classes.Select(c => c.Name)));
            foreach (Constraint c in a.Constraints)
                r.AppendLine("  constraint " + c.Name + ": " + c.Rule);
        }
        // Items print as count then type, for example "3 Inf_Hoplite". Placed is the number of
        // units this one placement created.
        foreach (Placement p in MapEngine.Placements)
            r.AppendLine(p.Kind + " " + p.Name + " for player " + p.Owner + " at " + F(p.X) + "," + F(p.Z) + ": " + string.Join(", ", p.Items.Select(i => i.Value + " " + i.Key)) + " (" + p.Placed + " placed)");
        foreach (Army a in MapEngine.Armies)
            r.AppendLine("Army " + a.ID + " " + a.Name + " of player " + a.Owner + ": " + a.Units.Count + " units");
        foreach (Trigger t in MapEngine.Triggers)
        {
            r.AppendLine("Trigger " + t.ID + " " + t.Name + ": active " + t.Active + ", run immediately " + t.RunImmediately + ", loop " + t.Loop + ", priority " + t.Priority + ", not " + t.Not + ", or " + t.Or);
            foreach (TriggerPart c in t.Conditions)
                r.AppendLine("  if " + Params(c));
            foreach (TriggerPart e in t.Effects)
                r.AppendLine("  do " + Params(e));
        }
        // The unit total counts every unit created by any placement, while the area total counts
        // built areas only.
        r.AppendLine("Totals: " + built.Count + " areas, " + MapEngine.Placements.Count + " placements, " + MapEngine.Units.Count + " units, " + MapEngine.Armies.Count + " armies, " + MapEngine.Triggers.Count + " triggers");
        // The Info lines the script wrote appear only with --log.
        if (log)
            foreach (string line in MapEngine.InfoLines)
                r.AppendLine("Info: " + line);
        return r.ToString();
    }
}
