/*
 * Declares an empty class in the GenaricAISystem namespace.
 */
namespace GenaricAISystem
{ 
public class GEnums 
{
   
}
}
