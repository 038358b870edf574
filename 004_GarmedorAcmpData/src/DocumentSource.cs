namespace Garmedor.Acmp.Data
{
    public enum DocumentSource
    {
        /// <summary>
        /// Only this source stores the file itself, so deleting the document removes the link.
        /// </summary>
        FileRepository, // MDB file repository, can be unlinked by deleting the document from Acmp
        FileLink,       // File can be anywhere on the disk, is OS file level linked
        HyperLink,      // No physical data storage, only holds a link to e.g. a web page, is not integrated into the content search
        VirtualFile     // No physical data storage, used for statically linking KBA pages resulting from searches or tags, changes with the db content
    }
}
