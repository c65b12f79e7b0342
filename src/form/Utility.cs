/*
 * Declares a delegate type that any parameterless method returning void can match.
 */
namespace cn.edu.allarel.obvavel.iot.form
{
    public delegate void refresh();
}
