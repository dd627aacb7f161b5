/// <summary>
/// Binary tree: inner nodes test a decision, and leaves run an action.
/// </summary>
public class DecisionTree 
{
	// Declaring my delegates. 
	public delegate bool Decision ();
	public Decision decision;
    public delegate void Action();
    public Action action;

	private DecisionTree right;
	private DecisionTree left;

	// Initialize nodes to null.
	public DecisionTree ()
	{
		this.right = null;
		this.left = null;
		this.decision = null;
		this.action = null;
	}

	// See if node is a leaf
	public bool isLeaf()
	{
		return this.right == null && this.left == null;
	}

	// Assigning decision delegate to the delegate instance variable
	public void setDecision(Decision d)
	{
		this.decision = d;
	}

	// Assigning action delegate to the delegate instance variable
	public void setAction(Action a)
	{
		// Adds to the existing delegate, so repeated calls run every added action in order.
		this.action += a;
	}

	// Changing the left (true) child node
	public void setLeft (DecisionTree node)
	{
		left = node;
	}

	// Changing the right (false) child node
	public void setRight(DecisionTree node)
	{
		right = node;
	}
		
	// Traversing Decision Tree. Calls action if node is leaf. Calls left node if decision is true, calls right node if decision is false.
	public void search()
	{
		// Invoking action delegate
		if (isLeaf()) {
			action ();
		}

		// Invoking decision delegate
		else if (decision()) {
			left.search();  
		}
		else {
			right.search();   
		}
	}
}
