/*
 * Stores per-solution commit page settings: one selected query GUID, exposed as a live property,
 * and a set of query GUIDs kept as keys of an indexed entry. The constructor binds the store to
 * the solution context for the given lifetime, and the history is read back as entry keys and
 * replaced as a whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.TeamCity.VSTS.UI
{
    public static class TFSCommitPageSettingsAccessor
    {
        /// <summary>
        /// Shared path to the indexed entry, so reads and writes address the same keys.
        /// </summary>
        public static Expression<Func<TFSCommitPageSettings, IIndexedEntry<Guid, bool>>> SelectedQueryHistory = s => s.SelectedQueryHistory;
    }

    public class TFSCommitPageSettings
    {
        public Guid SelectedQueryGUID;
        public IIndexedEntry<Guid, bool> SelectedQueryHistory;
    }

    [SolutionComponent]
    public class TFSCommitPageSettingsManager
    {
        private readonly IContextBoundSettingsStoreLive myStore;
        [NotNull]
        public IProperty<Guid> SelectedQueryGUID { get; set; }

        public TFSCommitPageSettingsManager(
            Lifetime lifetime,
           [NotNull] ISettingsStore settingsStore,
           [NotNull] ISolution solution)
        {
            myStore = settingsStore.BindToContextLive(
                lifetime,
                ContextRange.ManuallyRestrictWritesToOneContext(solution.ToDataContext()));

            SelectedQueryGUID = myStore.GetValueProperty(
                lifetime,
                (TFSCommitPageSettings s) => s.SelectedQueryGUID
            );
        }


        public IEnumerable<Guid> GetSelectedQueryHistory()
        {
            // Only the keys are returned; the stored bool values are ignored.
            return myStore.EnumEntryIndices(TFSCommitPageSettingsAccessor.SelectedQueryHistory).ToList();
        }

        public void UpdateSelectedQueryHistory(IEnumerable<Guid> checkedIds)
        {
            // Clearing first drops ids that are no longer checked; duplicate ids collapse into one
            // key.
            myStore.ResetIndexedValues(TFSCommitPageSettingsAccessor.SelectedQueryHistory);
            foreach (var checkedId in checkedIds)
            {
                myStore.SetIndexedValue(TFSCommitPageSettingsAccessor.SelectedQueryHistory, checkedId, true);
            }
        }
    }
}
