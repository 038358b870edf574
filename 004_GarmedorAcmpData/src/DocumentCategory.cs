namespace Garmedor.Acmp.Data
{
    public enum DocumentCategory
    {
        // DO NOT FORGET TO SYNC WITH "TemplateKind.cs" TO KEEP CORRECT ORDER
        KBArticle, // Templates: Article, Entry
        License,   // Templates: Document, Email, Fax, Letter
        Client,    // Templates: Document, Email, Fax, Letter
        Asset,     // Templates: Document, Email, Fax, Letter
        Contract
    }
}
