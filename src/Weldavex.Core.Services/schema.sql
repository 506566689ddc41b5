-- Схема новой базы Weldavex. Таблицу Configurations создаёт WeldavexDbContext (UpgradeDb_1).
-- Порядок столбцов Listeners важен: ExportNsoService вставляет строки через "insert into Listeners values (...)".
CREATE TABLE "Settings" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Settings" PRIMARY KEY AUTOINCREMENT,
    "EducationCenterId" TEXT NOT NULL
);

CREATE TABLE "EducationCenters" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_EducationCenters" PRIMARY KEY,
    "Name" TEXT NOT NULL,
    "Inn" TEXT NULL
);

CREATE TABLE "Listeners" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_Listeners" PRIMARY KEY,
    "Firstname" TEXT NULL,
    "Lastname" TEXT NULL,
    "Middlename" TEXT NULL,
    "Snils" TEXT NULL,
    "Position" TEXT NULL,
    "Category" TEXT NOT NULL,
    "EmployerName" TEXT NULL,
    "EmployerInn" TEXT NULL,
    "EmployerOwnership" TEXT NOT NULL,
    "EmployerActivity" TEXT NOT NULL,
    "EmployerLocation" TEXT NOT NULL,
    "EducationAttestationDate" TEXT NOT NULL,
    "EducationCompleted" INTEGER NOT NULL,
    "EducationProtocolNumber" TEXT NULL,
    "ExportedNso" INTEGER NOT NULL DEFAULT 0,
    "ExportedRf" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "ListenerPrograms" (
    "Id" TEXT NOT NULL CONSTRAINT "PK_ListenerPrograms" PRIMARY KEY,
    "ListenerId" TEXT NOT NULL,
    "Code" INTEGER NOT NULL,
    "EducationForm" TEXT NOT NULL,
    "Duration" TEXT NOT NULL,
    "AttestationDate" TEXT NOT NULL,
    "Completed" INTEGER NOT NULL,
    "ProtocolNumber" TEXT NULL,
    CONSTRAINT "FK_ListenerPrograms_Listeners_ListenerId" FOREIGN KEY ("ListenerId") REFERENCES "Listeners" ("Id") ON DELETE CASCADE
);

CREATE INDEX "IX_ListenerPrograms_ListenerId" ON "ListenerPrograms" ("ListenerId");
