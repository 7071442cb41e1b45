/*
 * Paper sizes A3, A4, A5 and Custom, numbered from 1.
 */
namespace common
{
  public enum PageSizes : int
  {
    A3 = 1,
    A4 = 2,
    A5 = 3,
    Custom = 4,
  }
}
