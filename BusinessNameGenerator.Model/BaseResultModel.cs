/*
 * Base type that every item shown in the results list derives from.
 */
namespace BusinessNameGenerator.Model
{
    public class BaseResultModel : MvvmCross.ViewModels.MvxViewModel
    {
    }
}
