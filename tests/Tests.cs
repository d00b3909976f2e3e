/*
 * Runs the built procesalince as a separate process, seeds the source view and the lince tables
 * with raw SQL, then reads the lince tables back to check the schedules and calendars it left. The
 * constructor empties every table each test touches, so each test starts from no rows and fresh
 * ids. corre launches the program and returns what it printed; persona and fila seed people and
 * view rows; hocodigode reads back the schedule a person's calendar points at.
 */
namespace welvaro
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using Xunit;
    
    /// <summary>
    /// Runs the built procesalince as its users do, against the databases that sql/start.sh makes.
    /// All tests share those databases, so they stay in this one class and run one after another.
    /// </summary>
    public class pruebas
    {
        /// <summary>
        /// Fixed dates serve both as view row dates and as calendar lookup keys, so the two always
        /// agree.
        /// </summary>
        private static readonly DateTime dia1 = new DateTime(2026, 12, 1);
        private static readonly DateTime dia2 = new DateTime(2026, 12, 2);
    
        public pruebas()
        {
            using (var db = new DatabaseEntities())
            {
                db.Database.ExecuteSqlRaw("TRUNCATE view_horarios");
            }
            using (var lince = new linceEntities())
            {
                // All five tables go in one TRUNCATE because PostgreSQL refuses to truncate a
                // table that others reference unless those are truncated with it; RESTART IDENTITY
                // restarts the ids for each test.
                lince.Database.ExecuteSqlRaw("TRUNCATE tblcalendariodiario, tblcalendario, tblitemhorario, tblhorarios, tblpersonal RESTART IDENTITY");
            }
        }
    
        private static string corre(params string[] args)
        {
            // The working directory is the test output folder, where procesalince.dll must sit;
            // only standard output is captured, so usage and progress text must go there.
            var inicio = new ProcessStartInfo("dotnet") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
            inicio.ArgumentList.Add("procesalince.dll");
            foreach (var arg in args)
            {
                inicio.ArgumentList.Add(arg);
            }
            using (var proceso = Process.Start(inicio))
            {
                // Output is read to the end before waiting, so a full pipe buffer cannot block the
                // child while the test waits on it.
                string salida = proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                // A nonzero exit code fails the calling test here.
                Assert.Equal(0, proceso.ExitCode);
                return salida;
            }
        }
    
        private static void persona(string cedula)
        {
            using (var lince = new linceEntities())
            {
                // Interpolated ExecuteSql sends each hole as a parameter, so a cédula is never
                // spliced into the SQL text.
                lince.Database.ExecuteSql($"INSERT INTO tblpersonal (cedula, nombres, apellidos) VALUES ({cedula}, {"Nombre " + cedula}, {"Apellido"})");
            }
        }
    
        private static void fila(DateTime fecha, string cedula, string tipo, string entrada1, string salida1, string entrada2 = "00:00", string salida2 = "00:00")
        {
            using (var db = new DatabaseEntities())
            {
                // The date goes in as DateOnly and times as TimeSpan; Local is always 1, and the
                // second pair defaults to 00:00, which numerotimbradasde reads as two clock-ins.
                db.Database.ExecuteSql($"INSERT INTO view_horarios (\"Fecha\", \"HoraEntrada1\", \"HoraSalida1\", \"HoraEntrada2\", \"HoraSalida2\", \"Cedula\", \"Local\", \"TipoEvento\") VALUES ({DateOnly.FromDateTime(fecha)}, {TimeSpan.Parse(entrada1)}, {TimeSpan.Parse(salida1)}, {TimeSpan.Parse(entrada2)}, {TimeSpan.Parse(salida2)}, {cedula}, {1}, {tipo})");
            }
        }
    
        private static int hocodigode(linceEntities lince, string cedula, DateTime fecha)
        {
            var persona = lince.tblpersonal.Single(x => x.cedula == cedula);
            // Single also fails the test if a person has two calendars for the date.
            return lince.tblcalendario.Single(x => x.mpcodigo == persona.id && x.fechainiciald == fecha).hocodigo;
        }
    
        [Fact]
        public void sin_tres_argumentos_muestra_el_uso()
        {
            // Only two arguments are passed, so the usage text is expected and the exit code is
            // still 0.
            string salida = corre("parametros", "20261201");
            Assert.Equal("Ingrese los parámetros de procesamiento, o no están todos\nUso: procesalince <string> <string> <string>\n", salida);
        }
    
        [Fact]
        public void una_corrida_crea_horarios_y_calendarios()
        {
            foreach (var cedula in new[] { "0101", "0102", "0103", "0104" })
            {
                persona(cedula);
            }
            // Cédula 9999 has no tblpersonal row, so procesa_horarios prints it and adds no
            // calendar; the 2026-12-03 row lies outside the range passed to the run.
            fila(dia1, "9999", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
            fila(dia1, "0101", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
            fila(dia1, "0102", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
            fila(dia1, "0104", "LIBRE / TRABAJADO", "00:00", "00:00");
            fila(dia2, "0103", "CUMPLIDO", "22:00", "06:00");
            fila(dia2, "0101", "FALTA", "08:00", "12:00");
            fila(new DateTime(2026, 12, 3), "0102", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
    
            string salida = corre("parametros", "20261201", "20261202");
    
            Assert.Contains("Numero de datos a extraer:5\n", salida);
            Assert.Contains("Numero de horarios a procesar:3\n", salida);
            Assert.Contains("9999", salida);
            Assert.EndsWith("Horarios creados exitosamente\n", salida);
            using (var lince = new linceEntities())
            {
                var horarios = lince.tblhorarios.Include(x => x.tblitemhorario).ToList();
                Assert.Equal(3, horarios.Count);
                Assert.All(horarios, x => Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, x.tblitemhorario.Select(y => y.dia).OrderBy(y => y)));
                var temporal = horarios.Single(x => x.horariotemporal);
                var diurno = horarios.Single(x => x.tblitemhorario.All(y => y.entrada1 == TimeSpan.Parse("08:00") && y.salida2 == TimeSpan.Parse("17:00")));
                var nocturno = horarios.Single(x => x.tblitemhorario.All(y => y.entrada1 == TimeSpan.Parse("22:00") && y.salida1 == TimeSpan.Parse("06:00")));
                // For 08-12 and 13-17, tiempo gives 4h + 4h = 8h worked, and since four clock-ins
                // make ultimasalida 17:00, the workday is 08:00 to 17:00 = 9h; 08:00 is not after
                // 19:00, so not nocturnal.
                Assert.All(diurno.tblitemhorario, y => Assert.True(y.numerotimbradas == 4 && !y.esnocturna && y.numerohoras == TimeSpan.FromHours(8) && y.duracionjornada == TimeSpan.FromHours(9)));
                // For 22:00-06:00, tiempo wraps: 6h - 22h + 24h = 8h; the zero second pair adds 0h
                // and makes two clock-ins, so the workday ends at salida1 and is also 8h; 22:00 is
                // after 19:00, so nocturnal.
                Assert.All(nocturno.tblitemhorario, y => Assert.True(y.numerotimbradas == 2 && y.esnocturna && y.numerohoras == TimeSpan.FromHours(8) && y.duracionjornada == TimeSpan.FromHours(8)));
    
                // Four calendars: three people on dia1 and 0103 on dia2; 9999 gets none.
                Assert.Equal(4, lince.tblcalendario.Count());
                Assert.Equal(diurno.id, hocodigode(lince, "0101", dia1));
                Assert.Equal(diurno.id, hocodigode(lince, "0102", dia1));
                Assert.Equal(temporal.id, hocodigode(lince, "0104", dia1));
                Assert.Equal(nocturno.id, hocodigode(lince, "0103", dia2));
                var calendario = lince.tblcalendario.Single(x => x.hocodigo == nocturno.id);
                // Both the text dates, in yyyy-MM-dd form, and the timestamp dates are checked,
                // along with razon taken from TipoEvento.
                Assert.Equal(new object[] { "2026-12-02", "2026-12-02", dia2, dia2, "CUMPLIDO" }, new object[] { calendario.fechainicial, calendario.fechafinal, calendario.fechainiciald, calendario.fechafinald, calendario.razon });
            }
        }
    
        [Fact]
        public void otra_corrida_no_duplica_y_mueve_el_calendario_que_cambio()
        {
            persona("0101");
            persona("0102");
            fila(dia1, "0101", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
            fila(dia1, "0102", "CUMPLIDO", "08:00", "12:00", "13:00", "17:00");
            corre("parametros", "20261201", "20261201");
            // The second run over the same data must add nothing: buscahorario finds the saved
            // schedule, and the calendar is matched by person and date.
            corre("parametros", "20261201", "20261201");
            using (var lince = new linceEntities())
            {
                Assert.Equal(2, lince.tblhorarios.Count());
                Assert.Equal(2, lince.tblcalendario.Count());
            }
    
            using (var db = new DatabaseEntities())
            {
                // Changing 0102 to one 07:00-15:00 pair fits no saved schedule, so a third
                // schedule is expected while the existing calendar is repointed rather than
                // duplicated.
                db.Database.ExecuteSql($"UPDATE view_horarios SET \"HoraEntrada1\" = {TimeSpan.Parse("07:00")}, \"HoraSalida1\" = {TimeSpan.Parse("15:00")}, \"HoraEntrada2\" = {TimeSpan.Zero}, \"HoraSalida2\" = {TimeSpan.Zero} WHERE \"Cedula\" = {"0102"}");
            }
            corre("parametros", "20261201", "20261201");
            using (var lince = new linceEntities())
            {
                Assert.Equal(3, lince.tblhorarios.Count());
                Assert.Equal(2, lince.tblcalendario.Count());
                var nuevo = lince.tblitemhorario.First(x => x.entrada1 == TimeSpan.Parse("07:00")).hocodigo;
                Assert.Equal(nuevo, hocodigode(lince, "0102", dia1));
                Assert.NotEqual(nuevo, hocodigode(lince, "0101", dia1));
            }
        }
    
        [Fact]
        public void el_horario_temporal_incompleto_recibe_solo_los_dias_que_faltan()
        {
            using (var lince = new linceEntities())
            {
                // Only the temporary schedule lacks days 4 to 7; the other is complete and must
                // stay unchanged.
                var otro = new tblhorarios { descripcion = "No temporal", horariotemporal = false };
                var temporal = new tblhorarios { descripcion = "Temporal", horariotemporal = true };
                for (int i = 1; i <= 7; i++)
                {
                    otro.tblitemhorario.Add(new tblitemhorario { dia = i });
                }
                for (int i = 1; i <= 3; i++)
                {
                    temporal.tblitemhorario.Add(new tblitemhorario { dia = i });
                }
                lince.tblhorarios.Add(otro);
                lince.tblhorarios.Add(temporal);
                lince.SaveChanges();
            }
            persona("0101");
            fila(dia1, "0101", "LIBRE / TRABAJADO", "00:00", "00:00");
    
            corre("parametros", "20261201", "20261201");
    
            using (var lince = new linceEntities())
            {
                var horarios = lince.tblhorarios.Include(x => x.tblitemhorario).ToList();
                // Still two schedules: the missing days are added to the existing temporary
                // schedule instead of a new one being made.
                Assert.Equal(2, horarios.Count);
                var temporal = horarios.Single(x => x.horariotemporal);
                Assert.All(horarios, x => Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, x.tblitemhorario.Select(y => y.dia).OrderBy(y => y)));
                Assert.Equal(temporal.id, hocodigode(lince, "0101", dia1));
            }
        }
    }
}
