/*
 * Checks that WaitCursor shows the wait cursor on a control while alive and puts back the default
 * cursor when disposed.
 */
using System.Windows.Forms;
using LANBERIO.CommonTools;
using Xunit;

namespace ObviLix.Tests
{
    public class WaitCursorTests
    {
        [Fact]
        public void SetsWaitCursorAndResetsItOnDispose()
        {
            using (var panel = new Panel())
            {
                using (new WaitCursor(panel))
                {
                    Assert.Equal(Cursors.WaitCursor, panel.Cursor);
                }
                Assert.Equal(Cursors.Default, panel.Cursor);
            }
        }
    }
}
