/*
 * Describes one row of the view_horarios set that Main filters by Fecha and TipoEvento and groups
 * by its two entry and two exit times.
 */
namespace welvaro
{
    using System;
    
    public class view_horarios
    {
        public System.DateTime Fecha { get; set; }
        public System.TimeSpan HoraEntrada1 { get; set; }
        public System.TimeSpan HoraSalida1 { get; set; }
        public System.TimeSpan HoraEntrada2 { get; set; }
        public System.TimeSpan HoraSalida2 { get; set; }
        public string Cedula { get; set; }
        public Nullable<int> Local { get; set; }
        public string TipoEvento { get; set; }
    }
}
