/*
 * Checks DecisionTree.search: a leaf runs its action, and a node with a decision calls it once,
 * then runs only the left child on true or only the right child on false. Leaf records each run in
 * a shared list, so the list shows both which actions ran and how many times.
 */
using Xunit;

public class DecisionTreeTests
{
    private static DecisionTree Leaf(System.Collections.Generic.List<string> ran, string name)
    {
        var leaf = new DecisionTree();
        leaf.setAction(() => ran.Add(name));
        return leaf;
    }

    [Fact]
    public void ALeafRunsItsAction()
    {
        var ran = new System.Collections.Generic.List<string>();
        Leaf(ran, "leaf").search();
        Assert.Equal(new[] { "leaf" }, ran);
    }

    [Theory]
    [InlineData(true, "left")]
    [InlineData(false, "right")]
    public void ADecisionIsAskedOnceAndGoesLeftWhenTrueAndRightWhenFalse(bool answer, string expected)
    {
        var ran = new System.Collections.Generic.List<string>();
        var node = new DecisionTree();
        int asked = 0;
        node.setDecision(() => { asked++; return answer; });
        node.setLeft(Leaf(ran, "left"));
        node.setRight(Leaf(ran, "right"));
        node.search();
        Assert.Equal(new[] { expected }, ran);
        Assert.Equal(1, asked);
    }
}
