-- Source database: a table stands in for the view that the program reads.
CREATE TABLE view_horarios (
    "Fecha" date NOT NULL,
    "HoraEntrada1" interval NOT NULL,
    "HoraSalida1" interval NOT NULL,
    "HoraEntrada2" interval NOT NULL,
    "HoraSalida2" interval NOT NULL,
    "Cedula" text,
    "Local" integer,
    "TipoEvento" text
);
