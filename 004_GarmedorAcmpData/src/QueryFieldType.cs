namespace Garmedor.Acmp.Data
{
    public enum QueryFieldType
    {
        /// <summary>
        /// The numbers are explicit, so new entries go after 12.
        /// </summary>
        Number = 0, // GUI: Number
        String = 1, // GUI: Character String
        DateTime = 2, // GUI: Date / Time
        Ip = 3, // GUI: IP Address
        Memory = 4, // GUI: Memory
        Memo = 5, // GUI: Note
        Date = 6, // GUI: Date
        Time = 7, // GUI: Time
        Boolean = 8, // GUI: Yes/No
        Currency = 9, // GUI: Currency
        Percent = 10, // GUI: Percentage
        MacAddress = 11, // GUI: MAC Address
        SoftwareVersion = 12, // GUI: Software Version
    }
}
