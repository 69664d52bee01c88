using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Sets the stand-in engine up as the host program does and reads what the script left in it.</summary>
static class Kit
{
    /// <summary>A new script on a fresh map of 650 x 650, players set as the host sets them.</summary>
    public static RMScript Script(bool coop = false, string civ1 = null, params string[] variables)
    {
        Dictionary<int, string> civs = civ1 == null ? null : new Dictionary<int, string> { { 1, civ1 } };
        Host.SetUp(1, coop, civs, variables.ToDictionary(v => v.Split('=')[0], v => v.Split('=')[1]));
        RandomMap.SetMapSize(650f, 650f);
        return new RMScript();
    }

    /// <summary>Calls a member the script keeps to itself, as Main and its siblings do.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = typeof(RMScript).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Single(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
        try
        {
            return method.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static void Set(object target, string field, object value)
    {
        typeof(RMScript).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static T Static<T>(string field)
    {
        return (T)typeof(RMScript).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }

    public static Trigger Trigger(string name)
    {
        return MapEngine.Triggers.Single(t => t.Name == name);
    }

    public static Trigger Trigger(int id)
    {
        return MapEngine.Triggers[id];
    }

    public static IEnumerable<Trigger> Triggers(string prefix)
    {
        return MapEngine.Triggers.Where(t => t.Name.StartsWith(prefix));
    }

    /// <summary>Each condition or effect as "Name(Param=Value, ...)".</summary>
    public static List<string> Text(IEnumerable<TriggerPart> parts)
    {
        return parts.Select(p => p.Name + "(" + string.Join(", ", p.Params.Select(kv => kv.Key + "=" + kv.Value)) + ")").ToList();
    }

    public static List<Placement> Placed(string name)
    {
        return MapEngine.Placements.Where(p => p.Name == name).ToList();
    }

    public static List<string> Values(IEnumerable<TriggerPart> parts, string effect, string param)
    {
        return parts.Where(p => p.Name == effect).Select(p => p[param]).ToList();
    }
}
