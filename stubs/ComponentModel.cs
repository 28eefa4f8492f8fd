// Stand-in for the designer engine, which is not available: its component model types.
namespace com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel
{
  public class VSDDelegate
  {
    private string _name;

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }
  }

  public class VSDEnum
  {
    private string   _name;
    private string[] _items;

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string[] Items
    {
      get{return _items;}
      set{_items=value;}
    }
  }
}
