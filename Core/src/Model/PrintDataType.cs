namespace Core.Model
{
    /// <summary>
    /// Internal enum with explicit values 0, 1 and 2 for print data kinds.
    /// </summary>
    enum PrintDataType
    {
        File =0,
        Report=1,
        Text=2
        
    }
    
   
}
