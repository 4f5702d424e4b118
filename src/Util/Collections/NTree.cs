/*
 * Generic tree in which every node is itself an NTree holding one non-null value, a link to its
 * parent and an ordered list of children. The parent link and the child list are kept in step by
 * the constructor, AddChild and RemoveChild. Queries walk up through Parent (ancestors, level,
 * root) or down through the child list (leaves, traversal).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BRANOLIO.Util.Collections {
  /// <summary>
  /// Simple tree data structure which allows for nodes to be of type T and have the same type of nodes as children.
  /// Nodes and sub-structures are considered recursively the same as trees.
  /// </summary>
  /// <typeparam name="T">The type of node in this tree.</typeparam>
  public class NTree< T > {
    /// <summary>A protected list of children nodes to for the current node.</summary>
    protected List< NTree< T > > _children;

    /// <summary>Initializes a new instance of the <see cref="NTree{T}"/> class.</summary>
    /// <exception cref="System.ArgumentNullException">data must not be null</exception>
    /// <param name="data">The data for this tree.</param>
    /// <param name="parent">The parent of this node.</param>
    public NTree( T data, NTree< T > parent = null ) {
      // For a non-nullable value type T this is never true, so only null references are rejected.
      if ( data == null ) {
        throw new ArgumentNullException( "data" );
      }

      _children = new List< NTree< T > >();
      Parent = parent;
      Data = data;
      if ( parent != null ) {
        // AddChild sets Parent again and appends this node to the parent's list, so passing a
        // parent both links and registers the node.
        parent.AddChild( this );
      }
    }

    /// <summary>Gets or set the data for this tree node.</summary>
    public T Data {
      get;
      set;
    }

    /// <summary>Gets whether this tree node is a leaf or not.</summary>
    /// <value>True if this node is a leaf, otherwise false.</value>
    public bool IsLeaf {
      get {
        return NumberOfChildren == 0;
      }
    }

    /// <summary>Gets whether this tree is the root or not.</summary>
    /// <value>True if this node is the root, otherwise false.</value>
    public bool IsRoot {
      get {
        return Parent == null;
      }
    }

    /// <summary>Gets the number of direct children of this tree node.</summary>
    public int NumberOfChildren {
      get {
        return _children.Count;
      }
    }

    /// <summary>Gets the parent node of this tree node.</summary>
    public NTree< T > Parent {
      get;
      protected set;
    }

    /// <summary>Adds a child node to this tree node's children.</summary>
    /// <param name="data">The data of the child node to add.</param>
    /// <returns>The child node created from the given data.</returns>
    public NTree< T > AddChild( T data ) {
      // Built with a null parent because AddChild(subTree) does the attaching; passing this as the
      // parent would append the child twice.
      NTree< T > childTree = new NTree< T >( data, null );
      AddChild( childTree );

      return childTree;
    }

    /// <summary>Adds a child to this tree node's children.</summary>
    /// <param name="subTree">The child node to add.</param>
    public void AddChild( NTree< T > subTree ) {
      if ( subTree != null ) {
        subTree.Parent = this;
      }
      // A null subTree is still appended and counts as a child; IndexOf(T) skips such entries,
      // while GetLeafs, RemoveChild and Traverse read members of each child. Only this node's list
      // changes, so a subTree taken from another node stays in that node's list too.
      _children.Add( subTree );
    }

    /// <summary>Returns a collection containing the ancestors of this node.</summary>
    /// <param name="includingCurrentNode">
    /// Whether or not to include this node in the collection of ancestors.
    /// </param>
    /// <returns>The list of ancestors of the current node.</returns>
    public ReadOnlyCollection< NTree< T > > GetAncestors( bool includingCurrentNode = false ) {
      List< NTree< T > > list = new List< NTree< T > >();
      NTree< T > currentTree = this;

      if ( includingCurrentNode ) {
        list.Add( currentTree );
      }
      // The nearest ancestor comes first and the root last; e.g. for root A, child B and
      // grandchild C, C.GetAncestors() gives [B, A] and GetAncestors(true) gives [C, B, A].
      while ( currentTree.Parent != null ) {
        currentTree = currentTree.Parent;
        list.Add( currentTree );
      }
      return new ReadOnlyCollection< NTree< T > >( list );
    }

    /// <summary>Returns the child at the given index or null.</summary>
    /// <param name="index">The index at which the children is expected.</param>
    /// <returns>The child at the used supplied index.</returns>
    public NTree< T > GetChild( int index ) {
      // Out-of-range indices return null instead of throwing.
      return index >= 0 && index < _children.Count
           ? _children[ index ]
           : null;
    }

    /// <summary>Returns a collection containing the leafs of this node and its sub-trees.</summary>
    /// <returns>A collection of the descendant leaves of this tree node.</returns>
    public ReadOnlyCollection< NTree< T > > GetLeafs() {
      List< NTree< T > > list = new List< NTree< T > >();
      int leafs = NumberOfChildren;
      if ( leafs > 0 ) {
        for ( int i = 0; i < leafs; ++i ) {
          // Each child's leaves are collected in child order, and a node with no children is its
          // own single leaf; e.g. A with children B and C, where B has child D, gives [D, C].
          list.AddRange( GetChild( i ).GetLeafs() );
        }
      } else {
        list.Add( this );
      }

      return new ReadOnlyCollection< NTree< T > >( list );
    }

    /// <summary>Returns the level of the node in the tree.</summary>
    /// <returns>The level of this node relative to the root.</returns>
    public int GetLevel() {
      NTree< T > node = this;
      int level = 0;
      // Counts parent hops, so the root is level 0 and its children are level 1.
      while ( node.Parent != null ) {
        node = node.Parent;
        ++level;
      }

      return level;
    }

    /// <summary>Retrieves the root node from this tree or subtree.</summary>
    /// <returns>The root node from this tree or subtree.</returns>
    public NTree< T > GetRoot() {
      NTree< T > tree = this;
      while ( tree.Parent != null ) {
        tree = tree.Parent;
      }

      return tree;
    }

    /// <summary>Gets the index of a child in the current node.</summary>
    /// <param name="child">The child to get the index for.</param>
    /// <returns>
    /// The index of the specified child in this list of children for the current node if it exists.
    /// Otherwise -1.
    /// </returns>
    public int IndexOf( NTree< T > child ) {
      // NTree does not override Equals, so the match is by reference to the node itself.
      return _children.IndexOf( child );
    }

    /// <summary>Gets the index of a child in the current node.</summary>
    /// <param name="child">The child to get the index for.</param>
    /// <returns>
    /// The index of the specified child in this list of children for the current node if it exists.
    /// Otherwise -1.
    /// </returns>
    public int IndexOf( T child ) {
      for ( int idx = 0; idx < _children.Count; ++idx ) {
        // Returns the first child whose Data equals child under EqualityComparer<T>.Default, or -1
        // if none does.
        if ( _children[ idx ] != null && EqualityComparer< T >.Default.Equals( _children[ idx ].Data, child ) ) {
          return idx;
        }
      }

      return -1;
    }

    /// <summary>Removes the child at the given index.</summary>
    /// <param name="index">The index of the child to remove.</param>
    /// <returns>True if the child was removed, otherwise false.</returns>
    public bool RemoveChild( int index ) {
      if ( index >= 0 && index < _children.Count ) {
        // The removed node keeps its own subtree and becomes a root, since its Parent is cleared
        // before it leaves the list.
        _children[ index ].Parent = null;
        _children.RemoveAt( index );

        return true;
      }

      return false;
    }

    /// <summary>Removes all the children the this node has.</summary>
    public void RemoveChildren() {
      int childrenCount = NumberOfChildren;
      // Removing from the last index down keeps the lower indices valid; counting up would shift
      // each remaining child down and skip every other one, e.g. four children would leave two.
      for ( int idx = childrenCount - 1; idx >= 0; --idx ) {
        RemoveChild( idx );
      }
    }

    /// <summary>Traverses the given tree in a depth first fashion, performing an operation on each node.</summary>
    /// <param name="visitor">The method to execute on each node.</param>
    public void Traverse( Action< T > visitor ) {
      Traverse( this, visitor );
    }

    /// <summary>Traverses the tree in a depth first fashion, performing an operation on each node.</summary>
    /// <param name="tree">The tree to traverse.</param>
    /// <param name="visitor">The method to execute on each node.</param>
    public static void Traverse( NTree< T > tree, Action< T > visitor ) {
      // Pre-order: a node's Data is visited before its children, which are visited in list order;
      // being a member of NTree, this static method can read _children of any node.
      visitor( tree.Data );
      foreach ( NTree< T > child in tree._children ) {
        Traverse( child, visitor );
      }
    }
  }
}
