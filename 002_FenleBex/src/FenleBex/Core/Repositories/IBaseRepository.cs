using System.Collections.Generic;
using FenleBex.Core.Models;

namespace FenleBex.Core.Repositories {
    /// <summary>
    /// Typed repository over one model type.
    /// </summary>
    public interface IBaseRepository<TModel> : IBaseRepository where TModel : IBaseModel {
        IEnumerable<TModel> GetAll();
    }
}
