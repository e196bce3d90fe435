/*
 * Page IDs under which the page managers register the wizard's pages, and the two pages that the
 * solution page returns to by name.
 */
namespace WizAccessErrorNS
{
    public enum WizardPageIDs
    {
        PAGE_FIRST = 1,
        PAGE_FAULT = 6,
        PAGE_HOTLINECALL = 7,
        PAGE_RESULT = 8,
        PAGE_SOLUTION = 9,
        PAGE_WLANSETTINGS = 10,
        PAGE_END = 11,
        PAGEBOTTOMNAVIG_COMMON = 100
    }

    /// <summary>
    /// Error is the result page that shows the errors; ProblemSolution is where the solution page
    /// goes when the problem stays and no further solution is available: the fault page.
    /// </summary>
    public enum WizAccessError_Page
    {
        Error = WizardPageIDs.PAGE_RESULT,
        ProblemSolution = WizardPageIDs.PAGE_FAULT
    }
}
