namespace FenleBex.Core.Models {
    /// <summary>
    /// Marker for the data records that adapters and repositories carry.
    /// </summary>
    public interface IBaseModel {
    }
}
