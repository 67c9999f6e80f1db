-- Tables of sfvmobile.sdf, run as SQLite by the System.Data.SqlServerCe stand-in. The build makes
-- an empty database from this file. Ids and 0/1 flags are int, Double values float, Single values
-- real, dates datetime; text compares without case, as in SQL Server Compact.

CREATE TABLE clientes (
    codigo int PRIMARY KEY,
    gid text COLLATE NOCASE,
    nome_rasocial text COLLATE NOCASE,
    sobrenome_fantasia text COLLATE NOCASE,
    data_cadastro datetime,
    cnpjcpf text COLLATE NOCASE,
    inscestadualrg text COLLATE NOCASE,
    data_nascimento datetime,
    endereco text COLLATE NOCASE,
    numero text COLLATE NOCASE,
    bairro text COLLATE NOCASE,
    cod_municipio int,
    cep text COLLATE NOCASE,
    site text COLLATE NOCASE,
    email text COLLATE NOCASE,
    limitecompra float,
    clientebloqueado int,
    motivobloquear text COLLATE NOCASE,
    limitecompramotivo text COLLATE NOCASE,
    vendedor int,
    telefone1 text COLLATE NOCASE,
    telefone2 text COLLATE NOCASE,
    bloquearpedido int,
    descontopedido int,
    pedidolimiteexcedido int,
    formapagamento int,
    tipopreco int,
    pedidopadrao int,
    exibirprecoanterior int,
    regiao text COLLATE NOCASE,
    modificado int
);

CREATE TABLE dispositivo (
    id int PRIMARY KEY,
    idempresa int,
    razaosocial text COLLATE NOCASE,
    cadcli int,
    formacadcli text COLLATE NOCASE,
    codcli_inicio int,
    codcli_final int,
    upcadcli int,
    editcadcli int,
    padraopedido int,
    clibloqpedido int,
    excedcompclipedido int,
    descitempedido int,
    descfinalpedido int,
    uppedido int,
    editpedido int,
    clicappesq text COLLATE NOCASE,
    pedidocampopesq text COLLATE NOCASE,
    forma_pagamento int,
    codigoresponsavel int,
    nomeresponsavel text COLLATE NOCASE,
    metavendaresponsavel float,
    data_instalacao datetime,
    data_ultima_atualizacao datetime,
    versao_programa real,
    versao_banco real,
    exibirlistaprecoanteriorpedido int,
    travaconfig int,
    usarsomentevaloresfixados int,
    tipotransacao int,
    generovenda text COLLATE NOCASE,
    tipopreco int,
    usarpedidopqp int,
    pedidoautoiniciarproduto int,
    condpesqcliente text COLLATE NOCASE,
    condpesqproduto text COLLATE NOCASE,
    autologin int DEFAULT 0,
    filtragemsimples int,
    conredeguid text COLLATE NOCASE,
    comportamentosip int,
    tipotransacaoporpedido int
);

CREATE TABLE ftp (
    servidor text COLLATE NOCASE,
    usuario text COLLATE NOCASE,
    senha text COLLATE NOCASE,
    porta int,
    num_tentativas int,
    diretorio text COLLATE NOCASE,
    padrao text COLLATE NOCASE,
    PRIMARY KEY (servidor, usuario)
);

CREATE TABLE forma_pagamento (
    id int PRIMARY KEY,
    descricao text COLLATE NOCASE
);

CREATE TABLE municipio (
    codigo int PRIMARY KEY,
    uf text COLLATE NOCASE,
    nome text COLLATE NOCASE,
    cep text COLLATE NOCASE
);

CREATE TABLE pacotesatualizacao (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    nome text COLLATE NOCASE,
    baixado int,
    processado int,
    deletado_local int,
    deletado_servidor int,
    dtbaixado datetime,
    dtprocessado datetime,
    dtdeletado_local datetime,
    dtdeletado_servidor datetime
);

CREATE TABLE pedido_itens (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    id_pedido int,
    id_produto int,
    tipo_preco int,
    tipo_transacao int,
    preco_bruto float,
    preco_minimo float,
    preco_desconto float,
    desconto_porcentual real,
    qtd real,
    genero_venda text COLLATE NOCASE,
    total_preco float
);

CREATE TABLE pedido_padrao (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    id_produto int,
    id_cliente int,
    data_inclusao datetime
);

CREATE TABLE pedidos (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    id_cliente int,
    id_vendedor int,
    data_criacao datetime,
    data_finalizacao datetime,
    data_envio datetime,
    comprador text COLLATE NOCASE,
    id_formapagamento int,
    prazopagamento int,
    qtd_produtos real,
    qtd_volumes real,
    valor_minimo float,
    valor_bruto float,
    valor_desconto float,
    porcentagem_desconto real,
    status text COLLATE NOCASE,
    obs text COLLATE NOCASE
);

CREATE TABLE prazopagamento (
    id int PRIMARY KEY,
    descricao text COLLATE NOCASE,
    idfk int
);

CREATE TABLE produtos (
    codigointerno int PRIMARY KEY,
    codigobarras text COLLATE NOCASE,
    descricao text COLLATE NOCASE,
    unidade text COLLATE NOCASE,
    referencia text COLLATE NOCASE,
    especificacoes text COLLATE NOCASE,
    grupo text COLLATE NOCASE,
    subgrupo text COLLATE NOCASE,
    coletivovalor float,
    coletivoqtd real,
    departamento text COLLATE NOCASE,
    setor text COLLATE NOCASE,
    precovista float,
    precoprazo float,
    precopromocao float,
    precominimo float,
    precoatacado float,
    descontopedido int,
    pedidopadrao int,
    dataultimaatualizacao datetime
);

CREATE TABLE tipopreco (
    id int PRIMARY KEY,
    descricao text COLLATE NOCASE,
    tipopreco text COLLATE NOCASE
);

CREATE TABLE tipotransacao (
    id int PRIMARY KEY,
    descricao text COLLATE NOCASE,
    tipotransacao text COLLATE NOCASE,
    idtiposaida int
);

CREATE TABLE usuario (
    id int PRIMARY KEY,
    usuario text COLLATE NOCASE,
    senha text COLLATE NOCASE,
    nome text COLLATE NOCASE,
    superusuario int
);
