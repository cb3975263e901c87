/*
 * Search box placeholder for the organization view, assigned in the constructor.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls
{
    /// <summary>
    /// 搜索
    /// </summary>
    public class Organization
    {
        public string Search { get; set; }

        public Organization()
        { 
                Search = "搜索"; 
            
            
        }
    }


}
