using System.Collections.Generic;
using FenleBex.Core.Models;

namespace FenleBex.Core.Repositories {
    /// <summary>
    /// Untyped base, so list view models can take any repository.
    /// </summary>
    public interface IBaseRepository {
    }

    /// <summary>
    /// Typed repository over one model type.
    /// </summary>
    public interface IBaseRepository<TModel> : IBaseRepository where TModel : IBaseModel {
        IEnumerable<TModel> GetAll();
    }
}
