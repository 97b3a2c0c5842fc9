using FenleBex.Core.Models.Component;

namespace FenleBex.Core.Repositories.Component {
    /// <summary>
    /// Modules found on every bus, as one list.
    /// </summary>
    public interface IComponentRepository : IBaseRepository<IComponent> {
    }
}
