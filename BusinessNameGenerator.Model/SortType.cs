/*
 * Names four sort orders: by name or by date, each ascending or descending.
 */
namespace BusinessNameGenerator.Model
{
    public enum SortType
    {
        NameAsc,
        NameDesc,
        DateAsc,
        DateDesc
    }
}
