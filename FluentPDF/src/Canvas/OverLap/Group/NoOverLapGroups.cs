/*
 * Keeps a list of named NoOverLapGroup instances and hands out three kinds of location variable,
 * each added to the group that matches the given name. A group is created and appended the first
 * time its name is used, so later calls with that name share it. OptimizeLocation runs each
 * group's optimization in list order, and Clear drops every group.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.OverLap.Variables;

namespace FluentPDF.Canvas.OverLap.Group;

internal class NoOverLapGroups
{
    private readonly List<NoOverLapGroup> groups = [];

    public OverLapLocationVariableTwoDirection AddTwoDirectionToGroup(string groupName)
    {
        // Names match with an ordinal, case-sensitive comparison, and a null name matches a group
        // whose name is null.
        NoOverLapGroup? group = groups.FirstOrDefault(x => string.Equals(x.GetGroupName(), groupName));
        if (group == null)
        {
            group = new NoOverLapGroup(groupName);
            groups.Add(group);
        }

        return group.AddOverLapLocationVariable();
    }

    public OverLapLocationVariableMultiLeader AddMultiLeaderToGroup(string groupName)
    {
        NoOverLapGroup? group = groups.FirstOrDefault(x => string.Equals(x.GetGroupName(), groupName));
        if (group == null)
        {
            group = new NoOverLapGroup(groupName);
            groups.Add(group);
        }

        return group.AddOverLapMultiLeader();
    }

    public OverLapLocationVariableOneDirection AddOneDirectionToGroup(string groupName)
    {
        NoOverLapGroup? group = groups.FirstOrDefault(x => string.Equals(x.GetGroupName(), groupName));
        if (group == null)
        {
            group = new NoOverLapGroup(groupName);
            groups.Add(group);
        }

        return group.AddOneDirectionOverLapLocationVariable();
    }

    public void OptimizeLocation()
    {
        foreach (NoOverLapGroup group in groups) group.OptimizeLocation();
    }

    public void Clear()
    {
        groups.Clear();
    }
}
