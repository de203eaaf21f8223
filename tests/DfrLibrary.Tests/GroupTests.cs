/*
 * Tests how a group of three duplicate files of 10, 20 and 40 bytes keeps its checked count and
 * size in step with the result's as check marks and deletions change. Node and Group build the
 * fixtures, and the first file acts as the group's original.
 */
using System.Windows.Forms;
using DfrLibrary;
using Xunit;

public class GroupTests : DfrTestBase
{
    readonly AnalizeResult result = new AnalizeResult();
    readonly FileNode a, b, c;
    readonly GroupNode group;

    public GroupTests()
    {
        a = Node(result, "/d/a.txt", 10);
        b = Node(result, "/d/b.txt", 20);
        c = Node(result, "/d/c.txt", 40);
        group = Group(a, b, c);
    }

    /// <summary>
    /// The group and result tallies must always agree, since this result holds only the one group.
    /// </summary>
    void AssertChecked(int count, long size, CheckState state)
    {
        Assert.Equal(count, group.CheckedCount);
        Assert.Equal(size, group.CheckedSize);
        Assert.Equal(count, result.CheckedCount);
        Assert.Equal(size, result.CheckedSize);
        Assert.Equal(state, group.checkState);
    }

    [Fact]
    public void CheckMarksMoveTheTallies()
    {
        Assert.Equal(70, group.Size);

        // CheckAll leaves a unchecked, so only b and c count: 2 files and 20 + 40 = 60 bytes, and
        // the group shows Indeterminate.
        group.CheckAll();
        Assert.Equal(CheckState.Unchecked, a.checkState);
        AssertChecked(2, 60, CheckState.Indeterminate);

        // CheckSelected checks all three files, a included.
        group.CheckSelected();
        AssertChecked(3, 70, CheckState.Checked);

        group.UnCheckSelected();
        AssertChecked(0, 0, CheckState.Unchecked);

        group.checkState = CheckState.Checked;
        group.CheckChild();
        AssertChecked(3, 70, CheckState.Checked);

        // setting the same state again counts nothing twice
        b.checkState = CheckState.Checked;
        AssertChecked(3, 70, CheckState.Checked);

        // unchecked files set to Indeterminate were never counted, so nothing is taken off
        group.UnCheckSelected();
        group.checkState = CheckState.Indeterminate;
        group.CheckChild();
        AssertChecked(0, 0, CheckState.Unchecked);
    }

    [Fact]
    public void DeletingMovesTalliesAndKeepsTheFileUnchecked()
    {
        result.DoublesCount = 3;
        result.DoublesSize = 70;
        group.CheckAll();

        // Deleting c moves its 40 bytes from the doubles tally to the deleted tally and takes its
        // check away: 3 - 1 = 2 doubles and 70 - 40 = 30 bytes.
        c.status = StatusNode.Deleted;
        Assert.Equal(1, group.DeleteCount);
        Assert.Equal(40, group.DeletedSize);
        Assert.Equal(1, result.DeletedCount);
        Assert.Equal(40, result.DeletedSize);
        Assert.Equal(2, result.DoublesCount);
        Assert.Equal(30, result.DoublesSize);
        AssertChecked(1, 20, CheckState.Indeterminate);

        // A deleted file refuses to be checked again.
        c.checkState = CheckState.Checked;
        Assert.Equal(CheckState.Unchecked, c.checkState);
        AssertChecked(1, 20, CheckState.Indeterminate);

        // the unchecked original is deleted: no check is taken off
        a.status = StatusNode.Deleted;
        // With a also deleted, b is the only live file and it is checked, so the group turns
        // Checked.
        AssertChecked(1, 20, CheckState.Checked);
    }
}
