/*
 * Holds the entity classes that Program reads, creates and saves through the lince context.
 * tblhorarios owns per-dia tblitemhorario rows, while tblcalendario and tblcalendariodiario each
 * point to one tblpersonal and one tblhorarios, and tblcalendariodiario also points to a
 * tblcalendario. Columns are plain auto-properties with no validation, and relations are virtual
 * navigation properties that the context fills in. Classes with collection properties create them
 * as empty HashSets in their constructors, so a new object can take children before it is saved.
 * Every class ends with the same five nullable audit columns, which Program leaves null on the
 * rows it creates.
 */
namespace welvaro
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblcalendario
    {
        /// <summary>
        /// Starts the child collection as an empty HashSet so Add works on a newly built instance;
        /// by default a HashSet ignores a second Add of the same object.
        /// </summary>
        public tblcalendario()
        {
            this.tblcalendariodiario = new HashSet<tblcalendariodiario>();
        }
    
        public int id { get; set; }
        public int mpcodigo { get; set; }
        public int hocodigo { get; set; }
        public string razon { get; set; }
        /// <summary>
        /// The period exists twice: as strings here and as nullable DateTimes below. Main filters
        /// the period on the DateTime pair but also drops rows whose fechafinal string is exactly
        /// "1970-01-01", so that exclusion depends on the exact spelling; nothing in this class
        /// keeps the two forms in step.
        /// </summary>
        public string fechainicial { get; set; }
        public string fechafinal { get; set; }
        public Nullable<System.DateTime> fechainiciald { get; set; }
        public Nullable<System.DateTime> fechafinald { get; set; }
        public string todoeldia { get; set; }
        public Nullable<bool> autorizado { get; set; }
        public Nullable<int> created_by { get; set; }
        public Nullable<System.DateTime> created_on { get; set; }
        public Nullable<int> modified_by { get; set; }
        public Nullable<System.DateTime> modified_on { get; set; }
        public Nullable<bool> is_active { get; set; }
    
        /// <summary>
        /// Marked virtual so the context can override them with lazy-loading proxies; on an object
        /// built with new, the single references start null while the collection starts empty.
        /// </summary>
        public virtual tblhorarios tblhorarios { get; set; }
        public virtual ICollection<tblcalendariodiario> tblcalendariodiario { get; set; }
        public virtual tblpersonal tblpersonal { get; set; }
    }
}

namespace welvaro
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblcalendariodiario
    {
        public int id { get; set; }
        public int cacodigo { get; set; }
        public int mpcodigo { get; set; }
        public int hocodigo { get; set; }
        /// <summary>
        /// Unlike the parent calendar's nullable dates, fecha is required, so every row carries a
        /// concrete DateTime.
        /// </summary>
        public System.DateTime fecha { get; set; }
        /// <summary>
        /// Non-nullable, so a row created without setting it starts as false.
        /// </summary>
        public bool esprocesado { get; set; }
        public Nullable<int> created_by { get; set; }
        public Nullable<System.DateTime> created_on { get; set; }
        public Nullable<int> modified_by { get; set; }
        public Nullable<System.DateTime> modified_on { get; set; }
        public Nullable<bool> is_active { get; set; }
    
        public virtual tblcalendario tblcalendario { get; set; }
        public virtual tblhorarios tblhorarios { get; set; }
        public virtual tblpersonal tblpersonal { get; set; }
    }
}

namespace welvaro
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblhorarios
    {
        /// <summary>
        /// Creates all three child collections empty; verificahorariolibre depends on this when it
        /// adds seven tblitemhorario objects to a freshly built tblhorarios before the parent is
        /// added to the context.
        /// </summary>
        public tblhorarios()
        {
            this.tblcalendario = new HashSet<tblcalendario>();
            this.tblcalendariodiario = new HashSet<tblcalendariodiario>();
            this.tblitemhorario = new HashSet<tblitemhorario>();
        }
    
        public int id { get; set; }
        public string descripcion { get; set; }
        public string color { get; set; }
        /// <summary>
        /// These limits are TimeSpans rather than numbers; the horariotemporal row built by
        /// verificahorariolibre sets only toleranciaatrasos (to zero) and leaves the others at
        /// TimeSpan.Zero.
        /// </summary>
        public System.TimeSpan toleranciaatrasos { get; set; }
        public System.TimeSpan tiempomaximonormales { get; set; }
        public System.TimeSpan tiempomaximonocturnas { get; set; }
        public System.TimeSpan tiempomaximosuplementarias { get; set; }
        public System.TimeSpan tiempomaximoextraordinarias { get; set; }
        /// <summary>
        /// Plain bools default to false; the horariotemporal row sets timbradasintermediasvariables
        /// to false and nocambiohorario to true, leaving the other bools false and the nullable
        /// ones null.
        /// </summary>
        public bool timbradasintermediasvariables { get; set; }
        public bool horasextrasendescanso { get; set; }
        public bool esarecuperar { get; set; }
        public bool desistema { get; set; }
        public bool nocambiohorario { get; set; }
        public Nullable<bool> quitacolentrada { get; set; }
        public Nullable<bool> quitacolsalida { get; set; }
        public Nullable<int> created_by { get; set; }
        public Nullable<System.DateTime> created_on { get; set; }
        public Nullable<int> modified_by { get; set; }
        public Nullable<System.DateTime> modified_on { get; set; }
        public Nullable<bool> is_active { get; set; }
        /// <summary>
        /// verificahorariolibre sets this to true on the row it creates and filters on it when
        /// searching, which separates that generated row from ordinary tblhorarios that happen to
        /// have zero-time items.
        /// </summary>
        public bool horariotemporal { get; set; }
    
        public virtual ICollection<tblcalendario> tblcalendario { get; set; }
        public virtual ICollection<tblcalendariodiario> tblcalendariodiario { get; set; }
        public virtual ICollection<tblitemhorario> tblitemhorario { get; set; }
    }
}

namespace welvaro
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblitemhorario
    {
        public int id { get; set; }
        public int hocodigo { get; set; }
        /// <summary>
        /// verificahorariolibre treats dia values 1 through 7 as the full set and creates one item
        /// per missing value; nothing here limits the range.
        /// </summary>
        public int dia { get; set; }
        public System.TimeSpan numerohoras { get; set; }
        /// <summary>
        /// Zero on the items verificahorariolibre creates, and part of the lookup that finds them
        /// again, together with entrada1 and salida1 being zero.
        /// </summary>
        public int numerotimbradas { get; set; }
        /// <summary>
        /// For those generated items horainicio is 00:00:01 and duracionjornada is 23:59:58, which
        /// together reach 23:59:59, one second short of the next midnight.
        /// </summary>
        public System.TimeSpan horainicio { get; set; }
        public System.TimeSpan duracionjornada { get; set; }
        public bool esnocturna { get; set; }
        public bool ingresodiurno { get; set; }
        public bool pagaextras { get; set; }
        public bool haycena { get; set; }
        public System.TimeSpan adescontar { get; set; }
        public System.TimeSpan sisupera { get; set; }
        /// <summary>
        /// Ten fixed entrada/salida pairs instead of a child list; view_horarios supplies two
        /// pairs, and the generated items fill only the first, with zero on both sides and the rest
        /// left at TimeSpan.Zero.
        /// </summary>
        public System.TimeSpan entrada1 { get; set; }
        public System.TimeSpan salida1 { get; set; }
        public System.TimeSpan entrada2 { get; set; }
        public System.TimeSpan salida2 { get; set; }
        public System.TimeSpan entrada3 { get; set; }
        public System.TimeSpan salida3 { get; set; }
        public System.TimeSpan entrada4 { get; set; }
        public System.TimeSpan salida4 { get; set; }
        public System.TimeSpan entrada5 { get; set; }
        public System.TimeSpan salida5 { get; set; }
        public System.TimeSpan entrada6 { get; set; }
        public System.TimeSpan salida6 { get; set; }
        public System.TimeSpan entrada7 { get; set; }
        public System.TimeSpan salida7 { get; set; }
        public System.TimeSpan entrada8 { get; set; }
        public System.TimeSpan salida8 { get; set; }
        public System.TimeSpan entrada9 { get; set; }
        public System.TimeSpan salida9 { get; set; }
        public System.TimeSpan entrada10 { get; set; }
        public System.TimeSpan salida10 { get; set; }
        public Nullable<int> created_by { get; set; }
        public Nullable<System.DateTime> created_on { get; set; }
        public Nullable<int> modified_by { get; set; }
        public Nullable<System.DateTime> modified_on { get; set; }
        public Nullable<bool> is_active { get; set; }
    
        /// <summary>
        /// verificahorariolibre's query reads tblhorarios.horariotemporal through this property, so
        /// the context must map this relation for that filter to translate.
        /// </summary>
        public virtual tblhorarios tblhorarios { get; set; }
    }
}

namespace welvaro
{
    using System;
    using System.Collections.Generic;
    
    public partial class tblpersonal
    {
        /// <summary>
        /// Same empty-collection setup as the other constructors, for the calendar rows that point
        /// back to a person.
        /// </summary>
        public tblpersonal()
        {
            this.tblcalendario = new HashSet<tblcalendario>();
            this.tblcalendariodiario = new HashSet<tblcalendariodiario>();
        }
    
        public int id { get; set; }
        public string tarjeta { get; set; }
        public string tarjetac { get; set; }
        public string cedula { get; set; }
        public string apellidos { get; set; }
        public string nombres { get; set; }
        public string archivofoto { get; set; }
        public string telefono { get; set; }
        public string celular { get; set; }
        public string direccion { get; set; }
        /// <summary>
        /// fechanacimiento, fechaingreso and fecaplihorrot are required DateTimes while fechasalida
        /// is nullable, so only fechasalida can be left unset.
        /// </summary>
        public System.DateTime fechanacimiento { get; set; }
        public string estadocivil { get; set; }
        public int numerocargas { get; set; }
        /// <summary>
        /// Declared decimal, like numdiasvac and the valhora fields, so fractional values keep
        /// exact base-10 digits.
        /// </summary>
        public decimal remuneracion { get; set; }
        public bool esdiscapacitado { get; set; }
        public string dircorreo { get; set; }
        public System.DateTime fechaingreso { get; set; }
        public bool situacion { get; set; }
        public Nullable<System.DateTime> fechasalida { get; set; }
        public int emcodigo { get; set; }
        public int lucodigo { get; set; }
        public int arcodigo { get; set; }
        public int cccodigo { get; set; }
        public int secodigo { get; set; }
        public int jecodigo { get; set; }
        public string cargo { get; set; }
        public string partidapresupuestaria { get; set; }
        public string numerocontrato { get; set; }
        public bool timbra { get; set; }
        public bool esflexible { get; set; }
        public int grcodigo { get; set; }
        public System.DateTime fecaplihorrot { get; set; }
        public System.TimeSpan colchonentrada { get; set; }
        public System.TimeSpan colchonsalida { get; set; }
        public bool atrasosintermedios { get; set; }
        public bool ganaextras { get; set; }
        public bool sepagasuplementarias { get; set; }
        public bool sepagaextraordinarias { get; set; }
        public System.TimeSpan topesuplementarias { get; set; }
        public System.TimeSpan topeextraordinarias { get; set; }
        public bool exportaresumen { get; set; }
        public decimal numdiasvac { get; set; }
        public string clasificador1 { get; set; }
        public string clasificador2 { get; set; }
        public string clasificador3 { get; set; }
        public Nullable<int> created_by { get; set; }
        public Nullable<System.DateTime> created_on { get; set; }
        public Nullable<int> modified_by { get; set; }
        public Nullable<System.DateTime> modified_on { get; set; }
        public Nullable<bool> is_active { get; set; }
        public decimal valhoranormal { get; set; }
        public decimal valhoraextra { get; set; }
        public decimal valhoranocturna { get; set; }
        public Nullable<int> tipoempleado { get; set; }
        public bool essupervisor { get; set; }
        public Nullable<bool> eshuellacreada { get; set; }
    
        /// <summary>
        /// Collections of the calendar rows whose tblpersonal navigation points to this person.
        /// </summary>
        public virtual ICollection<tblcalendario> tblcalendario { get; set; }
        public virtual ICollection<tblcalendariodiario> tblcalendariodiario { get; set; }
    }
}
