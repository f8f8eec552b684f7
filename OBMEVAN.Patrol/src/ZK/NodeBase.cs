namespace ZK.Utils
{
    /// <summary>
    /// 树节点数据: ID is the node key, ParentNodeID links it to its parent's ID.
    /// </summary>
    public class NodeBase
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
        public string ParentNodeID { get; set; }
    }
}
