using System.Collections;

using WizAccessErrorNS.Main;
using WizAccessErrorNS.Shared.MView;
using Xunit;

/// <summary>
/// Opening the pages runs through Application.Current and the page views, which need WPF at run
/// time; these tests take the main logic and the page manager as far as they go without it.
/// </summary>
public class VMLWizAccessErrorMainTests
{
    [Fact]
    public void ClosingHandsTheCallerTheRecordedResult()
    {
        VMLWizAccessErrorMain main = new VMLWizAccessErrorMain();
        WizAccessErrorResult? read = null;
        main.Closed += (sender, result) => read = result;
        Assert.Equal(WizAccessErrorResult.undefined, main._ParWizAccessError._WizAccessErrorResult);

        main._ParWizAccessError.setWizAccessErrorChangedWizMode(WizAccessErrorResult.LANProblem);
        main._PageManager.ImformCmdReqFinish();

        Assert.Equal(WizAccessErrorResult.LANProblem, read);
        Assert.Same(main, main._PageManager.GetVMLMainBase());
    }

    [Fact]
    public void BackStackReachesTheMainLogicAsOneEntry()
    {
        VMLWizAccessErrorMain main = new VMLWizAccessErrorMain();
        Stack history = new Stack();
        history.Push(1);
        history.Push(2);
        Assert.True(main._PageManager.OnRealizePageBackStackView(history, null));
        Assert.Single(main.BackStack);
        Assert.Equal(-1, main.BackStack.Peek().Key);

        main._PageManager.OnRealizePageBackStackView(new Stack(), null);
        Assert.Empty(main.BackStack);
    }
}
