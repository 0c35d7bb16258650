/*
 * Checks that the selected query is stored per solution and that the checked-query list is
 * replaced on update and handed out as a snapshot.
 */
#:package xunit.v3@3.2.2
#:project ../src
using JetBrains.Application.Settings;
using JetBrains.ProjectModel;
using JetBrains.TeamCity.VSTS.UI;
using Xunit;

public class ManagerTests
{
    readonly SettingsStore store = new();
    readonly Solution solution = new();

    /// <summary>
    /// Every manager shares the one store, so only the solution passed in keeps their settings
    /// apart.
    /// </summary>
    TFSCommitPageSettingsManager Manager(Solution s) => new(default, store, s);

    [Fact]
    public void SelectedQueryIsKeptPerSolution()
    {
        var id = Guid.NewGuid();
        Manager(solution).SelectedQueryGUID.Value = id;
        Assert.Equal(id, Manager(solution).SelectedQueryGUID.Value);
        Assert.Equal(Guid.Empty, Manager(new()).SelectedQueryGUID.Value);
    }

    [Fact]
    public void CheckedQueriesAreReplacedAndReadAsACopy()
    {
        Guid a = Guid.NewGuid(), b = Guid.NewGuid();
        var manager = Manager(solution);
        manager.UpdateSelectedQueryHistory([a, b, b]);
        var taken = manager.GetSelectedQueryHistory();
        manager.UpdateSelectedQueryHistory([b]);
        // The duplicate b is kept once, and the earlier snapshot still holds both IDs after the
        // later update replaced them.
        Assert.Equal([a, b], taken);
        Assert.Equal([b], manager.GetSelectedQueryHistory());
    }
}
