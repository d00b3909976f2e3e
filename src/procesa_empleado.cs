namespace welvaro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Handles one clock-time group. It only adds and changes entities on the context that Main
    /// hands in; Main saves.
    /// </summary>
    public class procesa_empleado
    {
        private linceEntities lince;
    
        public procesa_empleado(linceEntities lince)
        {
            this.lince = lince;
        }
    
        /// <summary>
        /// Adds a schedule with an item for each day 1 to 7 for a CUMPLIDO group that no schedule
        /// fits yet. A LIBRE / TRABAJADO group uses the temporary schedule.
        /// </summary>
        public void verifica_horarios(IEnumerable<view_horarios> horario, DateTime fecha1, DateTime fecha2, List<tblitemhorario> _tblitemhorario)
        {
            var fila = horario.First();
            if (fila.TipoEvento != "CUMPLIDO" || buscahorario(fila, _tblitemhorario) != null)
            {
                return;
            }
            int numerotimbradas = numerotimbradasde(fila);
            TimeSpan ultimasalida = numerotimbradas == 4 ? fila.HoraSalida2 : fila.HoraSalida1;
            var nuevo = new tblhorarios
            {
                descripcion = "Horario: " + fila.HoraEntrada1.ToString() + " - " + fila.HoraSalida1.ToString() + " / " + fila.HoraEntrada2.ToString() + " - " + fila.HoraSalida2.ToString(),
                color = "FFFFFF",
                horariotemporal = false,
                nocambiohorario = true,
            };
            for (int i = 1; i <= 7; i++)
            {
                nuevo.tblitemhorario.Add(new tblitemhorario
                {
                    dia = i,
                    numerotimbradas = numerotimbradas,
                    numerohoras = tiempo(fila.HoraEntrada1, fila.HoraSalida1) + tiempo(fila.HoraEntrada2, fila.HoraSalida2),
                    horainicio = fila.HoraEntrada1,
                    duracionjornada = tiempo(fila.HoraEntrada1, ultimasalida),
                    entrada1 = fila.HoraEntrada1,
                    salida1 = fila.HoraSalida1,
                    entrada2 = fila.HoraEntrada2,
                    salida2 = fila.HoraSalida2,
                    esnocturna = fila.HoraEntrada1 > TimeSpan.Parse("19:00:00") ? true : false,
                    ingresodiurno = true,
                });
            }
            lince.tblhorarios.Add(nuevo);
        }
    
        /// <summary>
        /// Points each person's calendar for the row's date at the group's schedule, adding the
        /// calendar where the person has none for that date. Unknown cédulas are named and skipped.
        /// </summary>
        public void procesa_horarios(IEnumerable<view_horarios> horario, DateTime fecha1, DateTime fecha2, List<tblpersonal> _personal, List<tblcalendario> _calendarios, List<tblitemhorario> _tblitemhorario)
        {
            var item = buscahorario(horario.First(), _tblitemhorario);
            foreach (var fila in horario)
            {
                var persona = _personal.FirstOrDefault(x => x.cedula == fila.Cedula);
                if (persona == null)
                {
                    Console.WriteLine("No existe el empleado con cédula: " + fila.Cedula);
                    continue;
                }
                var calendario = _calendarios.FirstOrDefault(x => x.mpcodigo == persona.id && x.fechainiciald == fila.Fecha && x.fechafinald == fila.Fecha);
                if (calendario == null)
                {
                    calendario = new tblcalendario
                    {
                        mpcodigo = persona.id,
                        fechainicial = fila.Fecha.ToString("yyyy-MM-dd"),
                        fechafinal = fila.Fecha.ToString("yyyy-MM-dd"),
                        fechainiciald = fila.Fecha,
                        fechafinald = fila.Fecha,
                        autorizado = true,
                        is_active = true,
                        created_on = DateTime.Now,
                    };
                    lince.tblcalendario.Add(calendario);
                }
                calendario.hocodigo = item.hocodigo;
                calendario.razon = fila.TipoEvento;
            }
        }
    
        /// <summary>
        /// The item of the schedule that fits a group: the temporary one for LIBRE / TRABAJADO,
        /// else the one with the group's four times and number of clock-ins.
        /// </summary>
        private static tblitemhorario buscahorario(view_horarios fila, List<tblitemhorario> _tblitemhorario)
        {
            if (fila.TipoEvento == "LIBRE / TRABAJADO")
            {
                return _tblitemhorario.FirstOrDefault(x => x.entrada1 == TimeSpan.Zero && x.salida1 == TimeSpan.Zero && x.numerotimbradas == 0 && x.tblhorarios.horariotemporal);
            }
            int numerotimbradas = numerotimbradasde(fila);
            return _tblitemhorario.FirstOrDefault(x => x.entrada1 == fila.HoraEntrada1 && x.salida1 == fila.HoraSalida1 && x.entrada2 == fila.HoraEntrada2 && x.salida2 == fila.HoraSalida2 && x.numerotimbradas == numerotimbradas);
        }
    
        /// <summary>
        /// Two clock-ins when the second pair is zero, else four.
        /// </summary>
        private static int numerotimbradasde(view_horarios fila)
        {
            return fila.HoraEntrada2 == TimeSpan.Zero && fila.HoraSalida2 == TimeSpan.Zero ? 2 : 4;
        }
    
        /// <summary>
        /// Time from entrada to salida; a salida before the entrada falls on the next day.
        /// </summary>
        private static TimeSpan tiempo(TimeSpan entrada, TimeSpan salida)
        {
            return salida >= entrada ? salida - entrada : salida - entrada + TimeSpan.FromDays(1);
        }
    }
}
