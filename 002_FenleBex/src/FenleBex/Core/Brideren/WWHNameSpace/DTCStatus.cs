/*
 * Fault states with implicit values 0 to 4, from Active through Inactive in declared order.
 */
namespace FenleBex.Core.Brideren.WWHNameSpace
{
    public enum DTCStatus
    {
        Active = 0,
        Pending,
        PreviouslyActive,
        Unknown,
        Inactive
    }
}
