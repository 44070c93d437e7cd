/*
 * Hosts an AxFBControl0 on a form, forces the ActiveX object to be created, then prints the
 * dispatch ID that GetDispID returns for each command-line name.
 */
using System;
using System.Windows.Forms;
using AxMelvoTix;

static class Program
{
    static void Main(string[] args)
    {
        var form = new Form();
        var control = new AxFBControl0();
        form.Controls.Add(control);
        try
        {
            // AxHost creates the ActiveX control when the handle is created.
            var handle = control.Handle;
        }
        catch (Exception e)
        {
            Console.WriteLine("The control was not created: " + e.Message);
        }
        foreach (var name in args)
        {
            try
            {
                // If the control was not created, this throws InvalidActiveXStateException;
                // catching it for each name lets the rest still be tried.
                control.GetDispID(name, 0, out int pid);
                Console.WriteLine(name + " = " + pid);
            }
            catch (AxHost.InvalidActiveXStateException e)
            {
                Console.WriteLine(name + ": " + e);
            }
        }
    }
}
