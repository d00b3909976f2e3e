/*
 * Runs a two-pass batch over an inclusive range of dates taken from the command line. It first
 * makes sure a horariotemporal tblhorarios with all-zero items for dia 1 to 7 exists, then reads
 * view rows of the two accepted event types and groups them by their four times and event type.
 * Each group goes first through procesa_empleado.verifica_horarios and, after a save and a fresh
 * load of items and calendars, through procesa_empleado.procesa_horarios. Both passes share the
 * static lince context, run one group at a time and end with a SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;

namespace welvaro
{
    class Program
    {
        /// <summary>
        /// db is only read, for view_horarios, while lince is read, handed to every
        /// procesa_empleado and saved.
        /// </summary>
        private static DatabaseEntities db = new DatabaseEntities();
        private static linceEntities lince = new linceEntities();
        static void Main(string[] args)
        {
            DateTime fecha1;
            DateTime fecha2;
            List<tblitemhorario> _tblitemhorario;
            List<tblpersonal> _personal;
            List<tblcalendario> _calendarios;
            // Fewer than three arguments prints usage and ends without querying.
            if (args.Length == 0 || args.Length < 3)
            {
                Console.WriteLine("Ingrese los parámetros de procesamiento, o no están todos");
                Console.WriteLine("Uso: procesalince <string> <string> <string>");
            }
            else
            {
                Console.WriteLine("Inicia Extracción");
                // Leer parámetros
                string depurado = "";
                string parametros = args[0];
                string parfec1 = args[1];
                string parfec2 = args[2];
                // Parámetros opcionales
                string parth = args.Length > 3 ? args[3] : "";
                int horarioestricto = 0;

                // Both dates must be exactly eight digits, year then month then day; any other
                // text throws FormatException and stops the run. The parsed values carry no time
                // of day, so the upper bound is midnight at the start of fecha2.
                fecha1 = DateTime.ParseExact(parfec1, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                fecha2 = DateTime.ParseExact(parfec2, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                // Both bounds are inclusive and TipoEvento must equal one of the two literals;
                // ToList runs the query once, so both passes reuse the same rows.
                var extraccion_list = db.view_horarios.Where(x => x.Fecha >= fecha1 && x.Fecha <= fecha2 && ((x.TipoEvento == "CUMPLIDO") || (x.TipoEvento == "LIBRE / TRABAJADO"))).ToList();
                // Anonymous types compare by value, so every row with the same two entry times,
                // two exit times and event type lands in one group whatever its Cedula or Fecha;
                // two people sharing those times share a group.
                var agrupam_view = extraccion_list.GroupBy(x => new
                {
                    x.HoraEntrada1,
                    x.HoraEntrada2,
                    x.HoraSalida1,
                    x.HoraSalida2,
                    x.TipoEvento
                }).ToList();

                List<Action> acciones = new List<Action>();

                // Runs before the items are loaded below and saves its own changes, so any items
                // it creates are already in _tblitemhorario.
                verificahorariolibre();

                _personal = lince.tblpersonal.ToList();
                _tblitemhorario = lince.tblitemhorario.ToList();
                Console.WriteLine("Numero de datos a extraer:" + extraccion_list.Count);
                Console.WriteLine("Numero de horarios a procesar:" + agrupam_view.Count);
                foreach (var horario in agrupam_view)
                {
                    // Each group gets its own procesa_empleado, but all receive the same lince
                    // context; waiting on each task before starting the next keeps that context on
                    // one thread at a time.
                    Task result = Task.Run(() =>
                        new procesa_empleado(lince).verifica_horarios(horario, fecha1, fecha2, _tblitemhorario)
                    );
                    result.Wait(); // dejamos que se ejecute una antes de empezar la otra
                }
                // Saves the first pass before the reloads below, so the second pass reads what the
                // first one stored.
                lince.SaveChanges();

                var _horarios = lince.tblhorarios.ToList();
                _tblitemhorario = lince.tblitemhorario.ToList();
                // Keeps only calendars lying wholly inside the range; a null fechainiciald or
                // fechafinald fails its comparison and drops the row.
                _calendarios = lince.tblcalendario.Where(x => x.fechainiciald >= fecha1 && x.fechafinald <= fecha2 && x.fechafinal != "1970-01-01").ToList();
                foreach (var horario in agrupam_view)
                {
                    Task result = Task.Run(() =>
                        new procesa_empleado(lince).procesa_horarios(horario, fecha1, fecha2, _personal, _calendarios, _tblitemhorario)
                    );

                    result.Wait(); // dejamos que se ejecute una antes de empezar la otra
                }
                // Persists whatever the second pass changed on the shared context.
                lince.SaveChanges();
                var maxTasks = Math.Max(Environment.ProcessorCount, 1);
                var options = new ParallelOptions() { MaxDegreeOfParallelism = maxTasks };
                Parallel.Invoke(acciones.ToArray());
                Console.WriteLine("Horarios creados exitosamente");
            }
        }

        /// <summary>
        /// Ensures a horariotemporal tblhorarios has zero-time items for dia 1 to 7. With no
        /// matches it creates a new tblhorarios with seven items; with three matches, say dia 1, 2
        /// and 5, it adds 3, 4, 6 and 7; with seven or more it adds nothing. The check counts rows,
        /// not distinct dia values.
        /// </summary>
        public static void verificahorariolibre()
        {
            int numerotimbradas = 0;
            TimeSpan timbrada1 = TimeSpan.Parse("00:00:00");
            TimeSpan timbrada2 = TimeSpan.Parse("00:00:00");
            TimeSpan toleranciaatrasos = TimeSpan.Parse("00:00:00");

            // The values written below must equal these lookup values, or the next run finds
            // nothing and creates another tblhorarios.
            var horarios_existen = lince.tblitemhorario.Where(x => x.entrada1 == timbrada1 && x.salida1 == timbrada2 && x.numerotimbradas == numerotimbradas && x.tblhorarios.horariotemporal == true).ToList();
            if (horarios_existen.Count == 0)
            {
                // No existen los 7 dias que no se registran
                var horario = new tblhorarios
                {
                    descripcion = "Horario Temporal Libre/Trabajado: " + timbrada1.ToString() + " - " + timbrada2.ToString(),
                    color = "FFFFFF",
                    toleranciaatrasos = toleranciaatrasos,
                    horariotemporal = true,
                    timbradasintermediasvariables = false,
                    nocambiohorario = true,
                };
                for (int i = 1; i <= 7; i++)
                {
                    // numerohoras is 0 - 0 = zero, and esnocturna compares 00:00 with 19:00, so it
                    // is false for these items.
                    horario.tblitemhorario.Add(new tblitemhorario
                    {
                        dia = i,
                        numerotimbradas = numerotimbradas,
                        numerohoras = timbrada2 - timbrada1,
                        horainicio = TimeSpan.Parse("00:00:01"),
                        duracionjornada = TimeSpan.Parse("23:59:58"),
                        entrada1 = timbrada1,
                        salida1 = timbrada2,
                        esnocturna = timbrada1 > TimeSpan.Parse("19:00:00") ? true : false,
                        ingresodiurno = true,
                        pagaextras = true,
                    });
                }
                horarios_existen = horario.tblitemhorario.ToList();
                // Adding the parent also brings along the seven items attached to its collection,
                // so they are saved together with it.
                lince.tblhorarios.Add(horario);
            }
            else if (horarios_existen.Count < 7)
            {
                var dias = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
                var diasquefaltan = dias.Where(x => !horarios_existen.Select(y => y.dia).Contains(x)).ToList();
                foreach (int i in diasquefaltan)
                {
                    // Missing dia values are attached by hocodigo to the tblhorarios of the first
                    // match; if matches span several tblhorarios rows, they all go to that one.
                    var horario = new tblitemhorario
                    {
                        dia = i,
                        hocodigo = horarios_existen.First().hocodigo,
                        numerotimbradas = numerotimbradas,
                        numerohoras = timbrada2 - timbrada1,
                        horainicio = TimeSpan.Parse("00:00:01"),
                        duracionjornada = TimeSpan.Parse("23:59:58"),
                        entrada1 = timbrada1,
                        salida1 = timbrada2,
                        esnocturna = timbrada1 > TimeSpan.Parse("19:00:00") ? true : false,
                        ingresodiurno = true,
                        pagaextras = true,
                    };
                    lince.tblitemhorario.Add(horario);
                }
            }
            // Saves in every branch, so the rows are stored before Main loads the items.
            lince.SaveChanges();
        }
    }
}
