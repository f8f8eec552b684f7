using System.Collections.Generic;
using System.Windows.Forms;

namespace ZK.Utils
{
    /// <summary>
    /// 由节点的父子关系生成树
    /// </summary>
    public class NodeManager
    {
        public List<NodeBase> Datasouce = new List<NodeBase>();
        private Dictionary<string, List<NodeBase>> m_Children = new Dictionary<string, List<NodeBase>>();
        private List<NodeBase> m_Roots = new List<NodeBase>();

        /// <summary>
        /// 建立父子关系. A node whose ParentNodeID names no other node is a root. Returns false when
        /// an ID repeats or some nodes hang in a loop that no root reaches.
        /// </summary>
        public bool Bind()
        {
            m_Children.Clear();
            m_Roots.Clear();
            HashSet<string> ids = new HashSet<string>();
            foreach (NodeBase nb in Datasouce)
            {
                if (!ids.Add(nb.ID))
                {
                    return false;
                }
            }
            foreach (NodeBase nb in Datasouce)
            {
                if (nb.ParentNodeID != nb.ID && ids.Contains(nb.ParentNodeID))
                {
                    if (!m_Children.ContainsKey(nb.ParentNodeID))
                    {
                        m_Children.Add(nb.ParentNodeID, new List<NodeBase>());
                    }
                    m_Children[nb.ParentNodeID].Add(nb);
                }
                else
                {
                    m_Roots.Add(nb);
                }
            }
            return AddNodes(null, m_Roots) == Datasouce.Count;
        }

        /// <summary>
        /// 生成树: TreeNode Name = ID, Text = Name, Tag = Tag, in Datasouce order under each parent.
        /// </summary>
        public void ConvertToTree(TreeView tree)
        {
            AddNodes(tree.Nodes, m_Roots);
        }

        // Adds the nodes and their subtrees to parent (only counts them when parent is null).
        private int AddNodes(TreeNodeCollection parent, List<NodeBase> nodes)
        {
            int count = 0;
            foreach (NodeBase nb in nodes)
            {
                TreeNode node = null;
                if (parent != null)
                {
                    node = parent.Add(nb.ID, nb.Name);
                    node.Tag = nb.Tag;
                }
                count++;
                if (m_Children.ContainsKey(nb.ID))
                {
                    count += AddNodes(node == null ? null : node.Nodes, m_Children[nb.ID]);
                }
            }
            return count;
        }
    }
}
