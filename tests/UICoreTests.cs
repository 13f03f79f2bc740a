/*
 * Checks that YesNo mode enables only the Yes and No buttons, and that running the Yes action both
 * calls YesAction and records Yes as the result.
 */
using Taltezo.UI.Core.Dialog;
using Xunit;

namespace Taltezo.Tests
{
    public class UICoreTests
    {
        [Fact]
        public void DialogModeSetsButtonsAndActionSetsResult()
        {
            var yesRan = false;
            var vm = new DialogViewModel { YesAction = () => yesRan = true };
            vm.Mode = DialogMode.YesNo;
            Assert.Equal(new[] { false, false, true, true }, new[] { vm.CanOk, vm.CanCancel, vm.CanYes, vm.CanNo });

            vm.GetAction(DialogResultState.Yes)();
            Assert.True(yesRan);
            Assert.Equal(DialogResultState.Yes, vm.Result);
        }
    }
}
