// Stand-in for the host IDE's SDK: the members this plug-in calls, settings in memory, a store a context.
using System.Linq.Expressions;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;

namespace JetBrains.Annotations { public class NotNullAttribute : Attribute { } }
namespace JetBrains.Lifetimes { public struct Lifetime { } }
namespace JetBrains.DataFlow
{
    public interface IProperty<T> { T Value { get; set; } }
    /// <summary>
    /// Setting Value here only stores it and notifies no one, unlike the SDK's Property, which
    /// signals its subscribers when the value changes.
    /// </summary>
    public class Property<T> : IProperty<T> { public T Value { get; set; } }
}
namespace JetBrains.ProjectModel
{
    public class SolutionComponentAttribute : Attribute { }
    public interface ISolution { }
    public class Solution : ISolution { }
}
namespace JetBrains.ProjectModel.DataContext
{
    public static class SolutionDataContext { public static object ToDataContext(this ISolution solution) => solution; }
}
namespace JetBrains.Application.Settings
{
    public interface IIndexedEntry<TKey, TValue> { }
    public static class ContextRange { public static object ManuallyRestrictWritesToOneContext(object context) => context; }

    public interface ISettingsStore : IDictionary<object, object>
    {
        internal T Entry<T>(object key) where T : new() => (T)(TryGetValue(key, out var entry) ? entry : this[key] = new T());

        IContextBoundSettingsStoreLive BindToContextLive(Lifetime lifetime, object context) => Entry<SettingsStore>(context);
    }

    public interface IContextBoundSettingsStoreLive : ISettingsStore
    {
        private T Field<T>(LambdaExpression field) where T : new() => Entry<T>(((MemberExpression)field.Body).Member.Name);

        IProperty<T> GetValueProperty<TSettings, T>(Lifetime lifetime, Expression<Func<TSettings, T>> field) => Field<Property<T>>(field);

        IEnumerable<TKey> EnumEntryIndices<TSettings, TKey, TValue>(Expression<Func<TSettings, IIndexedEntry<TKey, TValue>>> field) =>
            Field<Dictionary<TKey, TValue>>(field).Keys;

        void ResetIndexedValues<TSettings, TKey, TValue>(Expression<Func<TSettings, IIndexedEntry<TKey, TValue>>> field) =>
            Field<Dictionary<TKey, TValue>>(field).Clear();

        void SetIndexedValue<TKey, TValue>(LambdaExpression field, TKey key, TValue value) => Field<Dictionary<TKey, TValue>>(field)[key] = value;
    }

    public class SettingsStore : Dictionary<object, object>, IContextBoundSettingsStoreLive { }
}
