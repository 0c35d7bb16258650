/*
 * Parses each command-line argument as a GUID, makes the first the selected query (Guid.Empty when
 * there are none), records all of them as checked queries, then prints both.
 */
#:project ../src
using JetBrains.Application.Settings;
using JetBrains.ProjectModel;
using JetBrains.TeamCity.VSTS.UI;

// Does the host's part.
var ids = args.Select(Guid.Parse).ToList();
var manager = new TFSCommitPageSettingsManager(default, new SettingsStore(), new Solution());
manager.SelectedQueryGUID.Value = ids.FirstOrDefault();
manager.UpdateSelectedQueryHistory(ids);
Console.WriteLine($"Selected query: {manager.SelectedQueryGUID.Value}");
foreach (var id in manager.GetSelectedQueryHistory())
    Console.WriteLine($"Checked query: {id}");
